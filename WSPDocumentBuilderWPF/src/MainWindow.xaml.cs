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
            // worker then fails on, and the failure is shown when it completes.
            var filenames = DragDropManager.GetDroppedFilenames(e.Data);

            // Treatment is ASYNC !
            BackgroundWorker bw = new BackgroundWorker();
            // The work runs off the UI thread so the window keeps responding, and progress comes
            // back through NotifyProgress on the dispatcher.
            bw.DoWork += OnProcessGeneration;
            bw.RunWorkerCompleted += OnGenerationCompleted;
            bw.RunWorkerAsync(filenames);
        }

        private void OnProcessGeneration(object sender, DoWorkEventArgs e)
        {
            // Exceptions thrown in the worker are captured by BackgroundWorker and handed to
            // OnGenerationCompleted.
            WSPDocumentBuilderFacade.GenerateDocumentation(e.Argument as string[], NotifyProgress);
        }

        private void OnGenerationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once the worker has ended.
            if (e.Error != null)
            {
                MessageBox.Show("Echec de la génération : " + e.Error.Message);
            }
        }

        private void NotifyProgress(string message)
        {
            // This must run on the UI thread, which is guaranteed here because the facade calls it
            // through Dispatcher.Invoke.
            txtProgress.Text += Environment.NewLine + message;
        }
    }
}
