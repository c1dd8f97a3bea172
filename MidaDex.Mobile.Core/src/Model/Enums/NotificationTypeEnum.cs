/*
 * Notification kinds for data contract serialization under the contract name NotificationTypeType,
 * with Undefined as zero.
 */
using System.Runtime.Serialization;

namespace MidaDex.Mobile.Core.Model.Enums
{
	[DataContract(Name = "NotificationTypeType")]
	public enum NotificationTypeEnum
	{
		[EnumMember]
		Undefined = 0,
		[EnumMember]
		Warning,
		[EnumMember]
		Info
	}
}
