// The note request interfaces import this namespace; it holds no types of its own.
namespace MidaDex.Mobile.Core.Controllers.Notes
{
}
