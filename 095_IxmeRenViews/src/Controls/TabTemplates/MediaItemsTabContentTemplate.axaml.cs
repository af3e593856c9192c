/*
 * Tab content control built on TabContentControlBase, with no behaviour of its own beyond loading
 * its markup.
 */
namespace IxmeRen.Views.Controls.TabTemplates
{
    using global::IxmeRen.Views.Controls.TabTemplates.Base;

    public partial class MediaItemsTabContentTemplate : TabContentControlBase
    {
        public MediaItemsTabContentTemplate()
        {
            // Builds the children declared in the paired markup file.
            InitializeComponent();
        }
    }
}
