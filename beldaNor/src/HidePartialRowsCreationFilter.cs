using System.Collections.Generic;
using Infragistics.Win ;
using Infragistics.Win.UltraWinGrid;

namespace beldaNor
{
    // This filter prevents partial display of rows.
    // The default rendering "slices" the last displayed row
    // if there is not enough vertical space available to
    // display the row.
    public class HidePartialRowsCreationFilter : IUIElementCreationFilter
    {
        /// <summary>
        /// Occurs after child elements have been created.
        /// </summary>
        public virtual void AfterCreateChildElements(UIElement parent)
        {
            // The RowAreaUIElement containing all the rows is
            // a child of the RowColRegionIntersectionUIElement.
            if (parent.GetType() == typeof(RowColRegionIntersectionUIElement))
            {
                // Create a list of rows we'll be removing from the original element.
                List<UIElement> rowsToBeRemoved = new List<UIElement>();

                // Check each child to see if it is a row that would be shown
                // partially since extends past the bottom of the container.
                foreach (UIElement childElement in parent.ChildElements)
                {
                    // Exact type match, so subclasses of RowUIElement are not hidden.
                    if (childElement.GetType() == typeof(RowUIElement))
                    {
                        // Here's where the magic happens!  If the child element extends
                        // past the bottom we just add it to the list we'll later use
                        // to remove elements from the original.
                        if (childElement.Rect.Bottom > parent.Rect.Bottom)
                        {
                            // Removal waits until after the loop because the ChildElements
                            // collection cannot change while it is being enumerated.
                            rowsToBeRemoved.Add(childElement);
                        }
                    }
                }

                // Remove those rows from the actual element that's to be rendered.
                foreach (UIElement element in rowsToBeRemoved)
                {
                    parent.ChildElements.Remove(element);
                }

            }
        }

        /// <summary>
        /// Occurs before child elements are created.
        /// </summary>
        public virtual bool BeforeCreateChildElements(UIElement parent) { return false; }
    }
}
