/*
 * Checks MemoryCache as a key to data store. Push stores data under a key, and a later push to the
 * same key replaces it. Get reads, Pop reads and removes, and counters report the current and the
 * peak number of items. GetCacheDumpByDate returns entries in insertion order, which must stay
 * right after removals and under concurrent pushes and pops.
 */
using System.Linq;
using System.Threading.Tasks;
using DocuSign.Integrations.Authentication.Caching;
using Xunit;

// J30 MemoryCache.
public class MemoryCacheTests
{
    [Fact]
    public void PushGetPopAndCounts()
    {
        var cache = new MemoryCache();
        cache.Push("one", "a");
        cache.Push("two", "b");
        // Pushing to key "a" again replaces its data, so the item count stays at 2.
        cache.Push("uno", "a");

        Assert.Equal("uno", cache.Get("a"));
        Assert.Equal("two", cache.Pop("b"));
        // Popping a key that is gone returns an empty string, not null.
        Assert.Equal("", cache.Pop("b"));
        Assert.Equal(1, cache.ItemsInCache());
        // Peak is the most items held at once (2), not the number of pushes (3).
        Assert.Equal(2, cache.PeakCount());
    }

    [Fact]
    public void DumpByDateKeepsInsertionOrderAfterRemoval()
    {
        var cache = new MemoryCache();
        foreach (var key in new[] { "a", "b", "c" })
            cache.Push("data", key);

        cache.Pop("b");
        cache.Push("data", "d");

        // Removing "b" from the middle leaves "a" and "c" in order, and "d" goes after them.
        Assert.Equal("a,c,d", string.Join(",", cache.GetCacheDumpByDate().Select(i => i.CacheKey)));
    }

    [Fact]
    public void PushesAndPopsFromSeveralThreadsKeepTheDateListWhole()
    {
        var cache = new MemoryCache();
        // Four threads each push and pop 20,000 distinct keys; any entry lost or left behind in
        // the date list would show in the final dump beside "last".
        Parallel.For(0, 4, t =>
        {
            for (int i = 0; i < 20000; i++)
            {
                cache.Push("data", t + "-" + i);
                cache.Pop(t + "-" + i);
            }
        });
        cache.Push("data", "last");

        Assert.Equal("last", string.Join(",", cache.GetCacheDumpByDate().Select(i => i.CacheKey)));
    }
}
