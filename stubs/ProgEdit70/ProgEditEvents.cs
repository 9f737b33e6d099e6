// Stands in for the event types and colour enumeration of the ProgEdit70 ActiveX program editor
// (namespaces ProgEdit70 and AxProgEdit70, as the interop assemblies name them).
namespace ProgEdit70
{
    /// <summary>
    /// Colour numbers used in the editor's "`cfN text`cf0 " markup; 0 is the default text colour.
    /// </summary>
    public enum Colors
    {
        clUnknown = 0,
        black = 1,
        clBlack = 1,
        red = 2,
        green = 3,
        blue = 4,
        CrColorLightRed = 5,
        magenta = 6,
        gray = 7
    }
}

namespace AxProgEdit70
{
    public class _DProgeditEvents_FormatLineEvent
    {
        public int lineNumber;
        public string lineText;
        public string fLineText;

        public _DProgeditEvents_FormatLineEvent(int lineNumber, string lineText, string fLineText)
        {
            this.lineNumber = lineNumber;
            this.lineText = lineText;
            this.fLineText = fLineText;
        }
    }

    public class _DProgeditEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DProgeditEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class _DProgeditEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DProgeditEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DProgeditEvents_KeyPressEvent
    {
        public short keyAscii;

        public _DProgeditEvents_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    public class _DProgeditEvents_AfterKeyPressEvent
    {
        public short keyAscii;

        public _DProgeditEvents_AfterKeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    public class _DProgeditEvents_GetSyntaxListItemsEvent
    {
        public string listName;
        public object list;

        public _DProgeditEvents_GetSyntaxListItemsEvent(string listName, object list)
        {
            this.listName = listName;
            this.list = list;
        }
    }

    public delegate void _DProgeditEvents_FormatLineEventHandler(object sender, _DProgeditEvents_FormatLineEvent e);
    public delegate void _DProgeditEvents_KeyUpEventHandler(object sender, _DProgeditEvents_KeyUpEvent e);
    public delegate void _DProgeditEvents_MouseUpEventHandler(object sender, _DProgeditEvents_MouseUpEvent e);
    public delegate void _DProgeditEvents_KeyPressEventHandler(object sender, _DProgeditEvents_KeyPressEvent e);
    public delegate void _DProgeditEvents_AfterKeyPressEventHandler(object sender, _DProgeditEvents_AfterKeyPressEvent e);
    public delegate void _DProgeditEvents_GetSyntaxListItemsEventHandler(object sender, _DProgeditEvents_GetSyntaxListItemsEvent e);
}
