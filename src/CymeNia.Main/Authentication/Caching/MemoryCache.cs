/*
 * Keeps string values in memory by key and tracks when each key was first stored. A concurrent
 * dictionary holds the values. A singly linked list from _head to _tail keeps one dated node per
 * key, oldest first. Push appends a node only for a new key. Pop removes the value and then
 * unlinks that key's node. Changes to the list happen under _lock; reads of the dictionary do not
 * take it.
 */
using DocuSign.Integrations.Client.Authorization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace DocuSign.Integrations.Authentication.Caching
{
    public class MemoryCache : IUserStateCache
    {
        private ConcurrentDictionary<string, string> _stateCache = new ConcurrentDictionary<string, string>();
        private DateCachedItem _head;
        private DateCachedItem _tail;
        /// <summary>
        /// Highest entry count seen since creation; nothing ever lowers it.
        /// </summary>
        private int _peakCount;
        /// <summary>
        /// Guards every change to the linked list.
        /// </summary>
        private Object _lock = new Object();

        public void Push(string data, string uniqueIdentifier)
        {
            lock (_lock)
            {
                // Only a key not already stored gets a dated node, so pushing an existing key
                // replaces its value but keeps its original date and place in the list.
                if (!_stateCache.ContainsKey(uniqueIdentifier))
                {
                    StampData(uniqueIdentifier);
                }

                _stateCache.AddOrUpdate(uniqueIdentifier, data, (k, oldVal) =>
                {
                    return data;
                });
            }

            // After pushing A and B and popping A, ItemsInCache returns 1 while PeakCount stays 2.
            if (_stateCache.Count > _peakCount)
                _peakCount = _stateCache.Count;
        }

        public string Pop(string uniqueIdentifier)
        {
            string data = string.Empty;
            // A missing key returns the empty string and leaves the list untouched.
            if (!_stateCache.TryRemove(uniqueIdentifier, out data))
            {
                return string.Empty;
            }

            // The value is gone from the dictionary before its node is unlinked.
            RemoveData(uniqueIdentifier);

            return data;
        }

        public string Get(string uniqueIdentifier)
        {
            string data = string.Empty;
            // Missing keys also yield the empty string, so callers can't tell them apart from a
            // stored empty value.
            if (!_stateCache.TryGetValue(uniqueIdentifier, out data))
                return string.Empty;

            return data;
        }

        public int ItemsInCache()
        {
            return _stateCache.Count;
        }

        public int PeakCount()
        {
            return _peakCount;
        }

        public List<DateCachedItem> GetCacheDumpByDate()
        {
            // Walks from the oldest node without taking _lock and returns the live node objects
            // themselves.
            var dump = new List<DateCachedItem>();
            var current = _head;
            while (current != null)
            {
                dump.Add(current);
                current = current.Next;
            }

            return dump;
        }

        private void RemoveData(string uniqueIdentifier)
        {
            lock (_lock)
            {
                DateCachedItem previous = null;
                var current = _head;
                while (current != null)
                {
                    // Linear scan that stops at the first node whose key matches.
                    if (TryRemove(uniqueIdentifier, current, previous))
                        return;

                    previous = current;
                    current = current.Next;
                }
            }
        }

        private bool TryRemove(string uniqueIdentifier, DateCachedItem current, DateCachedItem previous)
        {
            if (current == null)
                return false;

            if (current.CacheKey.Equals(uniqueIdentifier))
            {
                // Taking _lock again here does not block, because C# locks are reentrant for the
                // thread that already holds them from RemoveData.
                lock (_lock)
                {
                    if (current.CacheKey.Equals(_tail.CacheKey))
                    {
                        // When the tail's key equals the head's key, this is the only node, so the
                        // list becomes empty.
                        if (_tail.CacheKey.Equals(_head.CacheKey))
                        {
                            _tail = null;
                            _head = null;
                            return true;
                        }

                        // A tail that is not the head has a predecessor, which becomes the new
                        // tail.
                        _tail = previous;
                        previous.Next = null;
                        return true;
                    }

                    if (current.CacheKey.Equals(_head.CacheKey))
                    {
                        // Removing the head just advances it, and the rest of the chain stays
                        // linked.
                        _head = _head.Next;
                        return true;
                    }

                    // A middle node is skipped by linking its predecessor to its successor.
                    previous.Next = current.Next;
                    return true;
                }
            }

            return false;
        }

        private void StampData(string uniqueIdentifier)
        {
            lock (_lock)
            {
                // The first node is both head and tail.
                if (_head == null)
                {
                    _head = new DateCachedItem();
                    _head.CacheKey = uniqueIdentifier;
                    _head.Date = DateTime.Now;
                    _tail = _head;
                }
                else
                {
                    var item = new DateCachedItem();
                    item.CacheKey = uniqueIdentifier;
                    item.Date = DateTime.Now;

                    // Appending at the tail keeps the list in first-stored order.
                    _tail.Next = item;
                    _tail = item;
                }
            }
        }
    }
}
