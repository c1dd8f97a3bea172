/*
 * Base for managers that put an in-memory, per-field cache in front of an attachments provider and
 * announce changes through the MvvmCross messenger. QueryFor serves a copy of the cached list when
 * it is non-empty and under 30 minutes old; otherwise it asks the provider and stores the result.
 * The other operations call the provider first and then patch the cached list in place. When the
 * provider fails, which it signals with null, the manager clears the whole cache and timestamp so
 * the next query goes to the server. Subclasses such as NotepadManager only choose the provider
 * and entity type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Services.FieldNotes
{
    public abstract class FieldAttachmentsManager<T> : IFieldAttachmentsManager<T> where T : class, IEntity
    {
        protected readonly IFieldAttachmentsProvider<T> AttachmentsProvider;
        protected readonly IMvxMessenger Messenger;
        protected const int CacheValidity = 30;
        /// <summary>
        /// Shared by all fields: any successful list fetch restarts the window for every cached
        /// field.
        /// </summary>
        protected DateTime? LastUpdated;
        protected IDictionary<Guid, IList<T>> CachedItems = new Dictionary<Guid, IList<T>>();

        protected FieldAttachmentsManager(IFieldAttachmentsProvider<T> attachmentsProvider, IMvxMessenger messenger)
        {
            AttachmentsProvider = attachmentsProvider;
            Messenger = messenger;
        }

        public virtual async Task<IList<T>> QueryFor(Guid fieldId)
        {
            // An empty cached list is never served, so a field with no attachments is refetched on
            // each query.
            if (LastUpdated != null && CachedItems.ContainsKey(fieldId) && CachedItems[fieldId].Any())
            {
                if ((DateTime.Now - LastUpdated.Value).TotalMinutes < CacheValidity)
                {
                    return CachedItems[fieldId].ToList();
                }
            }

            var attachments = await AttachmentsProvider.QueryFor(fieldId);

            if (attachments != null)
            {
                CachedItems[fieldId] = attachments;
                LastUpdated = DateTime.Now;

                return CachedItems[fieldId].ToList();
            }

            // A failed fetch drops the cached lists of all fields, not just this one.
            ClearCache();

            return null;
        }

        public virtual async Task<T> QuerySingleFor(Guid fieldId, Guid attachmentId)
        {
            // A cached item is returned without an age check, unlike in QueryFor.
            if (CachedItems.ContainsKey(fieldId))
            {
                var cached = CachedItems[fieldId].FirstOrDefault(n => n.Id == attachmentId);
                if (cached != null)
                {
                    return cached;
                }
            }
            var attachment = await AttachmentsProvider.QuerySingleFor(fieldId, attachmentId);

            if (attachment != null)
            {
                // Nothing is cached for a field that was never listed (or after a clear); its next
                // QueryFor fetches the whole list.
                if (!CachedItems.ContainsKey(fieldId))
                {
                    return attachment;
                }

                var cachedItem = CachedItems[fieldId].FirstOrDefault(n => n.Id == attachmentId);
                if (cachedItem != null)
                {
                    var index = CachedItems[fieldId].IndexOf(cachedItem);
                    // Inserting before removing keeps the new copy at the old position: insert at
                    // index 2 shifts the old item to 3, Remove takes it out, and the new one stays
                    // at 2.
                    CachedItems[fieldId].Insert(index, attachment);
                    CachedItems[fieldId].Remove(cachedItem);
                }
                else
                {
                    CachedItems[fieldId].Add(attachment);
                    // A fetched item that was missing from the cached list is appended and
                    // announced as an added attachment.
                    Messenger.Publish(new AttachmentAddedMessage(this));
                }
                return attachment;
            }

            ClearCache();
            return null;
        }

        public virtual async Task<T> AddFor(Guid fieldId, T attachment)
        {

            var addedAttachment = await AttachmentsProvider.AddFor(fieldId, attachment);

            if (addedAttachment != null)
            {
                // Without a cached list for the field, its next QueryFor fetches the whole list.
                if (CachedItems.ContainsKey(fieldId))
                {
                    CachedItems[fieldId].Add(addedAttachment);
                }
                // Published even when no list was cached, so listeners are told either way.
                Messenger.Publish(new AttachmentAddedMessage(this));
                return addedAttachment;
            }

            ClearCache();
            return null;
        }

        public virtual async Task<T> EditFor(Guid fieldId, T attachment)
        {
            var editedAttachment = await AttachmentsProvider.Edit(attachment);
            if (editedAttachment != null)
            {
                // The cached item is matched by the id of the passed-in attachment, not by the id
                // of the edited copy.
                var cachedItem = CachedItems.ContainsKey(fieldId) ? CachedItems[fieldId].FirstOrDefault(n => n.Id == attachment.Id) : null;
                if (cachedItem != null)
                {
                    var index = CachedItems[fieldId].IndexOf(cachedItem);
                    CachedItems[fieldId].Insert(index, editedAttachment);
                    CachedItems[fieldId].Remove(cachedItem);
                }
                else
                {
                    // An edited item that is not in the cache clears everything, so the next query
                    // reloads from the server.
                    ClearCache();
                }

                Messenger.Publish(new NoteEditedMessage(this));
                return editedAttachment;
            }
            ClearCache();
            return null;
        }

        public virtual async Task<bool> Delete(Guid fieldId, Guid attachmentId)
        {
            var deleted = await AttachmentsProvider.Delete(attachmentId);

            // The provider's nullable result must be true; null or false counts as failure.
            if (deleted != null && deleted == true)
            {
                // A field that was never cached has nothing to remove; the server delete stands.
                var cachedItem = CachedItems.ContainsKey(fieldId) ? CachedItems[fieldId].FirstOrDefault(p => p.Id == attachmentId) : null;
                if (cachedItem != null)
                {
                    CachedItems[fieldId].Remove(cachedItem);
                }

                return true;
            }

            // Returns false rather than null, so callers get a plain success flag.
            ClearCache();
            return false;
        }

        /// <summary>
        /// Private, so subclasses cannot call it, though they can reach CachedItems and LastUpdated
        /// directly.
        /// </summary>
        private void ClearCache()
        {
            CachedItems.Clear();
            LastUpdated = null;
        }
    }
}
