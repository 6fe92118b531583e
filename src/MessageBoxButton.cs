/// <summary>
/// Values are powers of two so buttons combine with bitwise OR; NO_BUTTON is 0, the empty set.
/// </summary>
public enum MessageBoxButton
{
    MESSAGE_NO_BUTTON,
    MESSAGE_BUTTON_OK = 1,
    MESSAGE_BUTTON_CANCEL = 2,
    MESSAGE_BUTTON_NEXT = 4,
    MESSAGE_BUTTON_BACK = 8,
    MESSAGE_BUTTON_YES = 16,
    MESSAGE_BUTTON_NO = 32,
    MESSAGE_BUTTON_ARCHIVE = 64,
    MESSAGE_BUTTON_CLOSE = 128,
    MESSAGE_BUTTON_LATER = 256
}
