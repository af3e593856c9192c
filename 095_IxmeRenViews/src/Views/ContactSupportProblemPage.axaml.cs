/*
 * Page view on NavigationBackFaqControl whose constructor loads its paired AXAML layout.
 */
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views
{
    public partial class ContactSupportProblemPage : NavigationBackFaqControl
    {
        public ContactSupportProblemPage()
        {
            InitializeComponent();
        }
    }
}
