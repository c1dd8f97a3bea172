/*
 * Answers to the contact-us prompt; Unknown is zero and the default value.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
	public enum ContactUsQuestionResult
	{
		Unknown,
		SendEmail,
		Call,
		Cancel
	}
}
