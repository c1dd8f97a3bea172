/*
 * Manages crop rotation notes through the shared attachments manager and changes only the list
 * query, which returns notes sorted newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Services.FieldNotes
{
    public class CropRotationNotesManager : FieldAttachmentsManager<CropRotationNote>, ICropRotationNotesManager
    {
        public CropRotationNotesManager(ICropRotationNotesProvider provider, IMvxMessenger messenger) 
            : base(provider, messenger)
        {
        }

        public override async Task<IList<CropRotationNote>> QueryFor(Guid fieldId)
        {
            // A null list means the fetch failed and is passed through unchanged.
            IList<CropRotationNote> notes = await base.QueryFor(fieldId);
            if (notes == null)
            {
                return null;
            }

            // Notes without a CreatedDate sort as if created now, which puts them ahead of dated
            // notes that tie on Year and StartVegetation. Reading the clock once gives every such
            // note the same key.
            DateTime now = DateTime.Now;
            return notes.OrderByDescending(n => n.Year)
                .ThenByDescending(n => n.StartVegetation)
                .ThenByDescending(n => n.CreatedDate ?? now)
                .ToList();
        }
    }
}
