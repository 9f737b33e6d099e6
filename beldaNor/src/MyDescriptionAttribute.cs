/*
 * Lets a description be given as a caption number. The text is parsed as an integer; on the first
 * read of Description, a nonzero number such as 12 is replaced by CCaptions.GetCaption(12) and
 * cached. Text that does not parse, or 0, is returned unchanged.
 */
using System;
using System.ComponentModel;

namespace beldaNor
{
    class MyDescriptionAttribute : DescriptionAttribute
    {
        private int capID;
        private bool replaced;

        public MyDescriptionAttribute (string description)
            : base (description)
        {
            capID = 0;
            replaced = false;
            Int32.TryParse (description, out capID);
        }

        public override string Description
        {
            get
            {
                if (!replaced)
                {
                    if (capID != 0)
                    {
                        DescriptionValue = CCaptions.GetCaption (capID);
                    }
                    replaced = true;
                }
                return DescriptionValue;
            }
        }
    }
}
