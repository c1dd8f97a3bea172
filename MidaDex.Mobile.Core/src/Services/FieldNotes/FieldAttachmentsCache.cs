/*
 * In-memory cache of entity lists keyed by field id, with one timestamp shared by all fields.
 * ReplaceWith stores a list and restarts the 30-minute window for every field. GetItems returns a
 * copy only while that window is open and the field is present, and null otherwise, which callers
 * read as a miss. Single-item get, update and delete work on whatever list is held, whatever its
 * age, and ClearCache drops all fields and the timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.Abstractions;

namespace MidaDex.Mobile.Core.Services.FieldNotes
{
    public class FieldAttachmentsCache<T> : IEntityCache<T> where T : IEntity
    {
        protected IDictionary<Guid, IList<T>> CachedItems = new Dictionary<Guid, IList<T>>();
        /// <summary>
        /// In minutes, compared against TotalMinutes in IsCacheValid.
        /// </summary>
        private const int CacheValidity = 30;

        private DateTime? _lastUpdated;

        public T GetItem(Guid fieldId, Guid itemId)
        {
            return CachedItems.ContainsKey(fieldId)
                ? CachedItems[fieldId].FirstOrDefault(n => n.Id == itemId)
                : default(T);
        }

        public IList<T> GetItems(Guid fieldId)
        {
            // Returns a copy, so adding to or removing from the caller's list does not change the
            // cached one; null means the caller should refetch.
            return IsCacheValid(fieldId) ? CachedItems[fieldId].ToList() : null;
        }

        /// <summary>
        /// Replaces the cached item with the same id, or adds it; a field that was never cached is
        /// left alone, so its next query still goes to the server.
        /// </summary>
        public void UpdateItem(Guid fieldId, T item)
        {
            if (!CachedItems.ContainsKey(fieldId))
                return;

            var items = CachedItems[fieldId];
            // When no item has the id, FirstOrDefault yields default and IndexOf gives -1, so the
            // item is appended instead of replaced.
            var index = items.IndexOf(items.FirstOrDefault(p => p.Id == item.Id));
            if (index >= 0)
                items[index] = item;
            else
                items.Add(item);
        }

        public void DeleteItem(Guid fieldId, Guid itemId)
        {
            var entity = CachedItems[fieldId].FirstOrDefault(p => p.Id == itemId);
            if (entity != null)
            {
                CachedItems[fieldId].Remove(entity);
            }
        }

        public void ReplaceWith(Guid fieldId, IList<T> items)
        {
            CachedItems[fieldId] = items;
            // One timestamp covers all fields: replacing any field's list also extends the
            // validity of every other cached field.
            _lastUpdated = DateTime.Now;
        }

        public void ClearCache()
        {
            CachedItems.Clear();
            _lastUpdated = null;
        }

        private bool IsCacheValid(Guid fieldId)
        {
            // Example: with a last update at 10:00, the cache is valid at 10:29, but at 10:30
            // TotalMinutes is 30, not below 30, so it is stale.
            if (_lastUpdated != null && (DateTime.Now - _lastUpdated.Value).TotalMinutes < CacheValidity)
            {
                if (CachedItems.Any() && CachedItems.ContainsKey(fieldId))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
