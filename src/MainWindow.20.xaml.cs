using System.Windows;
using System.Windows.Controls;
using NPOI.HSSF.UserModel;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Button operation kinds; each member's int value is fixed explicitly, so the numbers are
        /// not sequential.
        /// </summary>
        public enum E_BtnOptType : int
        {
            eBtn_OPT_DEBUG = 1,
            eBtn_OPT_STOP = 2,
            /// <summary>
            /// The value jumps to 19 here.
            /// </summary>
            eBtn_OPT_ON_OFF_TEST = 19,
        }
    }
}
