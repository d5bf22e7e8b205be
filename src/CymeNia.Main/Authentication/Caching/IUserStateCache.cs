/*
 * A store of strings keyed by identifier that reports current and peak counts and can list its
 * entries by date.
 */
using System.Collections.Generic;

namespace DocuSign.Integrations.Authentication.Caching
{
    public interface IUserStateCache
    {
        void Push(string data, string uniqueIdentifier);
        string Pop(string uniqueIdentifier);
        string Get(string uniqueIdentifier);
        int ItemsInCache();
        int PeakCount();
        List<DateCachedItem> GetCacheDumpByDate();
    }
}
