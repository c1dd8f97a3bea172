/*
 * A field record is an IEntity that also reports its read-only FieldRecordType.
 */
using MidaDex.Mobile.Core.Model.Records.Dto;

namespace MidaDex.Mobile.Core.Model.Records
{
	public interface IFieldRecord : IEntity
	{
		FieldRecordType Type { get; }
	}
}
