/*
 * MvvmCross messenger message carrying the Guid of an edited field, set once at construction.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace MidaDex.Mobile.Core.Messages
{
    public class FieldEditedMessage : MvxMessage
    {
        public Guid FieldId { get; }

        public FieldEditedMessage(object sender, Guid fieldId)
            : base(sender)
        {
            FieldId = fieldId;
        }
    }
}
