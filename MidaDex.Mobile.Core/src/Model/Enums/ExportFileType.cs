/*
 * The two file formats a records export can request: Excel and Pdf.
 */
namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum ExportFileType
	{
		Excel,
		Pdf
	}
}
