/*
 * Contract for a window that shows IDialogUserControl content modally: the awaitable Show methods
 * yield a ModalDialogResult, while the void variants hand their callers no result.
 */
using System.Threading.Tasks;

namespace WinGuiV4.Utilities {
    public interface IDialogHostWindow {
        bool IsModalDialogShowing();
        Task<ModalDialogResult> ShowModalDialogQuestionAsync(IDialogUserControl dialogContent);
        Task<ModalDialogResult> ShowSuperBlockingModalDialogQuestionAsync(IDialogUserControl dialogContent);
        void ShowModalDialogQuestion(IDialogUserControl dialogContent);
        Task<ModalDialogResult> ShowModalDialogAsync(IDialogUserControl dialogContent);
        void ShowModalDialog(IDialogUserControl dialogContent);
        /// <summary>
        /// This is the only close that carries a result; the non-blocking close below takes none.
        /// </summary>
        void ReportBlockingDialogResultAndClose(ModalDialogResult result);
        void CloseWithoutReportingNonblockingDialogResult();
    }
}
