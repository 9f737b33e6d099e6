// Stands in for the event types of the AxPropGrid70 wrapper of the PropGrid70 ActiveX property grid.
namespace AxPropGrid70
{
    public delegate void _DPropGridEvents_VerifyChoiceEventHandler(object sender, _DPropGridEvents_VerifyChoiceEvent e);
    public delegate void _DPropGridEvents_LoadPropChoiceEventHandler(object sender, _DPropGridEvents_LoadPropChoiceEvent e);
    public delegate void _DPropGridEvents_BtnClickEventHandler(object sender, _DPropGridEvents_BtnClickEvent e);
    public delegate void _DPropGridEvents_KeyPressEventHandler(object sender, _DPropGridEvents_KeyPressEvent e);
    public delegate void _DPropGridEvents_KeyDownEventHandler(object sender, _DPropGridEvents_KeyDownEvent e);
    public delegate void _DPropGridEvents_KeyUpEventHandler(object sender, _DPropGridEvents_KeyUpEvent e);
    public delegate void _DPropGridEvents_MouseDownEventHandler(object sender, _DPropGridEvents_MouseDownEvent e);

    /// <summary>A value the user entered or chose; clear choiceOK to refuse it.</summary>
    public class _DPropGridEvents_VerifyChoiceEvent
    {
        public int propNum;
        public string newChoice;
        public bool choiceOK;

        public _DPropGridEvents_VerifyChoiceEvent(int propNum, string newChoice, bool choiceOK)
        {
            this.propNum = propNum;
            this.newChoice = newChoice;
            this.choiceOK = choiceOK;
        }
    }

    /// <summary>Asks for the text of choice choiceNum of row propNum.</summary>
    public class _DPropGridEvents_LoadPropChoiceEvent
    {
        public int propNum;
        public int choiceNum;
        public string choice;

        public _DPropGridEvents_LoadPropChoiceEvent(int propNum, int choiceNum, string choice)
        {
            this.propNum = propNum;
            this.choiceNum = choiceNum;
            this.choice = choice;
        }
    }

    public class _DPropGridEvents_BtnClickEvent
    {
        public int propNum;

        public _DPropGridEvents_BtnClickEvent(int propNum)
        {
            this.propNum = propNum;
        }
    }

    public class _DPropGridEvents_KeyPressEvent
    {
        public short keyAscii;

        public _DPropGridEvents_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    public class _DPropGridEvents_KeyDownEvent
    {
        public short keyCode;
        public short shift;

        public _DPropGridEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class _DPropGridEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DPropGridEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class _DPropGridEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DPropGridEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
}
