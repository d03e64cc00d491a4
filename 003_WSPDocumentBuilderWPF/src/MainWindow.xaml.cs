using System;
using System.Windows.Controls;
using System.Windows;
using WSPDocumentBuilder_WPF.Managers;
using System.ComponentModel;

namespace WSPDocumentBuilder_WPF
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void OnWspDropped(object sender, DragEventArgs e)
        {
            // Several files may arrive at once. A drop with no file list gives null, which the
            // worker then fails on.
            var filenames = DragDropManager.GetDroppedFilenames(e.Data);

            // Treatment is ASYNC !
            BackgroundWorker bw = new BackgroundWorker();
            // The work runs off the UI thread so the window keeps responding, and progress comes
            // back through NotifyProgress on the dispatcher.
            bw.DoWork += OnProcessGeneration;
            bw.RunWorkerAsync(filenames);
        }

        private void OnProcessGeneration(object sender, DoWorkEventArgs e)
        {
            // Exceptions thrown in the worker are captured by BackgroundWorker, and since
            // RunWorkerCompleted is not handled, a failure ends without a message.
            WSPDocumentBuilderFacade.GenerateDocumentation(e.Argument as string[], NotifyProgress);
        }

        private void NotifyProgress(string message)
        {
            // This must run on the UI thread, which is guaranteed here because the facade calls it
            // through Dispatcher.Invoke.
            txtProgress.Text += Environment.NewLine + message;
        }
    }
}
