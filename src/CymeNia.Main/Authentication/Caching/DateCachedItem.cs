/*
 * Singly linked node holding a cache key and the time that key was first stored.
 */
using System;

namespace DocuSign.Integrations.Authentication.Caching
{
    public class DateCachedItem
    {
        public DateTime Date { get; set; }
        public string CacheKey { get; set; }
        public DateCachedItem Next { get; set; }
    }
}
