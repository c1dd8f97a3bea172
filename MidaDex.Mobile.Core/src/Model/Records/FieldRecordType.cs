/*
 * Field record kinds; CropProtection is the only member and has value zero.
 */
namespace MidaDex.Mobile.Core.Model.Records
{
	public enum FieldRecordType
	{
		CropProtection
	}
}
