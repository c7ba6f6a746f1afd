using System.ComponentModel;
using System.Security.Policy;

namespace DrabeTia.Windows.Forms
{
    //this class represents and Settings Screen that is displayed by clicking on one of the nodes on the tree in the left of the Options window
    [System.ComponentModel.DesignTimeVisible(false)]
    public class OptionView : System.ComponentModel.Component
    {
        /// <summary>
        /// Pages are enabled by default, so they are listed in the tree unless Enabled is turned
        /// off.
        /// </summary>
        public OptionView()
        {
            this.Enabled = true;
        }

        public IOptionView View { get; set; }
        [System.ComponentModel.Localizable(true)]
        public string Text { get; set; }
        public string Name { get; set; }
        [System.ComponentModel.Localizable(true)]
        public string Description { get; set; }

        /// <summary>
        /// Displays the page by its Text.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }

        public bool Enabled { get; set; }
    }
}
