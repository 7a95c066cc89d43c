using System;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Texts of GenericConfirmDialog: a question and two paragraphs, each made of normal and bold parts.
    /// </summary>
    public class GenericConfirmDialogViewModel : ViewModelBase
    {
        private string okText;
        public string OkText
        {
            get { return this.okText; }
            set { if (!string.Equals(this.okText, value, StringComparison.Ordinal)) { this.okText = value; NotifyPropertyChanged("OkText"); } }
        }

        private string cancelText;
        public string CancelText
        {
            get { return this.cancelText; }
            set { if (!string.Equals(this.cancelText, value, StringComparison.Ordinal)) { this.cancelText = value; NotifyPropertyChanged("CancelText"); } }
        }

        private string question;
        public string Question
        {
            get { return this.question; }
            set { if (!string.Equals(this.question, value, StringComparison.Ordinal)) { this.question = value; NotifyPropertyChanged("Question"); } }
        }

        private string firstContent_A_normal;
        public string FirstContent_A_normal
        {
            get { return this.firstContent_A_normal; }
            set { if (!string.Equals(this.firstContent_A_normal, value, StringComparison.Ordinal)) { this.firstContent_A_normal = value; NotifyPropertyChanged("FirstContent_A_normal"); } }
        }

        private string firstContent_B_bold;
        public string FirstContent_B_bold
        {
            get { return this.firstContent_B_bold; }
            set { if (!string.Equals(this.firstContent_B_bold, value, StringComparison.Ordinal)) { this.firstContent_B_bold = value; NotifyPropertyChanged("FirstContent_B_bold"); } }
        }

        private string firstContent_C_normal;
        public string FirstContent_C_normal
        {
            get { return this.firstContent_C_normal; }
            set { if (!string.Equals(this.firstContent_C_normal, value, StringComparison.Ordinal)) { this.firstContent_C_normal = value; NotifyPropertyChanged("FirstContent_C_normal"); } }
        }

        private string firstContent_D_bold;
        public string FirstContent_D_bold
        {
            get { return this.firstContent_D_bold; }
            set { if (!string.Equals(this.firstContent_D_bold, value, StringComparison.Ordinal)) { this.firstContent_D_bold = value; NotifyPropertyChanged("FirstContent_D_bold"); } }
        }

        private string firstContent_E_normal;
        public string FirstContent_E_normal
        {
            get { return this.firstContent_E_normal; }
            set { if (!string.Equals(this.firstContent_E_normal, value, StringComparison.Ordinal)) { this.firstContent_E_normal = value; NotifyPropertyChanged("FirstContent_E_normal"); } }
        }

        private string secondContent_A_normal;
        public string SecondContent_A_normal
        {
            get { return this.secondContent_A_normal; }
            set { if (!string.Equals(this.secondContent_A_normal, value, StringComparison.Ordinal)) { this.secondContent_A_normal = value; NotifyPropertyChanged("SecondContent_A_normal"); } }
        }

        private string secondContent_B_bold;
        public string SecondContent_B_bold
        {
            get { return this.secondContent_B_bold; }
            set { if (!string.Equals(this.secondContent_B_bold, value, StringComparison.Ordinal)) { this.secondContent_B_bold = value; NotifyPropertyChanged("SecondContent_B_bold"); } }
        }

        private string secondContent_C_normal;
        public string SecondContent_C_normal
        {
            get { return this.secondContent_C_normal; }
            set { if (!string.Equals(this.secondContent_C_normal, value, StringComparison.Ordinal)) { this.secondContent_C_normal = value; NotifyPropertyChanged("SecondContent_C_normal"); } }
        }

    }
}
