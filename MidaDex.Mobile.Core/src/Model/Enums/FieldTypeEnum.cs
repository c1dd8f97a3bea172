/*
 * Field categories for data contract serialization, published under the contract name FieldType;
 * each member carries EnumMember, so it is serialized by its name.
 */
using System.Runtime.Serialization;

namespace MidaDex.Mobile.Core.Model.Enums
{
	[DataContract(Name = "FieldType")]
	public enum FieldTypeEnum
	{
		[EnumMember]
		Undefined = 0,
		[EnumMember]
		Vegetables,
		[EnumMember]
		Fruits,
		[EnumMember]
		Grain,
		[EnumMember]
		Others,
	}
}
