using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Model
{
    /// <summary>
    /// One entry of the side menu; its type decides the text, the icon and the screen opened.
    /// </summary>
    public class MainMenuEntry
    {
        public MainMenuEntry(MainMenuEntryType type)
        {
            Type = type;
        }

        public MainMenuEntryType Type { get; }
    }
}
