/*
 * MvvmCross messenger message carrying the Guid of a removed field, fixed at construction.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace MidaDex.Mobile.Core.Messages
{
    public class FieldRemovedMessage : MvxMessage
    {
        public Guid FieldId { get; }

        public FieldRemovedMessage(object sender, Guid fieldId)
            : base(sender)
        {
            FieldId = fieldId;
        }
    }
}
