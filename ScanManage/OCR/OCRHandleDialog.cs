#region using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FREngine;
using ScanManage.Utils;
#endregion
namespace ScanManage.OCR
{
    public partial class OCRHandleDialog : Form
    {
        #region Variables
        #region 成分

        private List<string> listInFile = new List<string>();
        private string outputFileName;
        private FileExportFormatEnum OcrOutPutType = FileExportFormatEnum.FEF_DOCX;
        private string languageFormat;
        #endregion

        private int OutPutType;
        private bool IsSuccess = false;
        private bool IsFirst = true;
        #endregion

        /// <summary>
        /// gOcrOutPutType picks both the export format and the save-dialog filter. gOcrLanguage
        /// picks the recognition language list.
        /// </summary>
        public OCRHandleDialog(List<string> list, int gOcrOutPutType, int gOcrLanguage)
        {
            InitializeComponent();
            this.listInFile = list;
            this.OutPutType = gOcrOutPutType;
            this.FileExportFormat(gOcrOutPutType);
            this.OcrLanguage(gOcrLanguage);
        }

        private void OCRHandleDialog_Load(object sender, System.EventArgs e)
        {
            
        }

        public bool BCR_main(List<string> inPath, string outPath)
        {
            outputFileName = outPath;
            // Returns true only when executeTask completed without an exception and
            // processWithEngine reported success.
            if (executeTask())
            {
                return true;
            }
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The same button means "open file" after success and "cancel" after failure.
            // IsSuccess is set only when BCR_main returned true.
            if (IsSuccess)
            {
                FileHandle.MYShellExecute(outputFileName);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.No;
            }
        }

        #region Execute example
        /// <summary>
        /// This function executes drawing example sequence (initialize, process, display results and de-initialize)
        /// </summary>
        /// <returns>Return true if success, false if failed</returns>
        private bool executeTask()
        {
            try
            {
                displayMessage("正在进行加载识别引擎中...");

                // Initialize the engine
                if (!EngineLoader.IsLoad)
                {
                    loadEngine();
                    EngineLoader.IsLoad = true;
                }

                bool isPreprocessingSucessful = processWithEngine();
                if (!isPreprocessingSucessful)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception from loading or processing ends up here, and the dialog reports it
                // as a plain failure.
                unloadEngine();
                return false;
            }
            return true;
        }
        /// <summary>
        /// This function loads the engine's loader object which loads the engine and provides the object, license folder and license file properties
        /// </summary>
        private void loadEngine()
        {
            //Loads engine
            EngineLoader.Load();
        }

        private void loadProfile()
        {
            //Load the Image Preprocessing module engine object (for image preprocessing)
            EngineLoader.Engine.LoadModule(FREngineModuleEnum.FREM_ImagePreprocessing);
            //Load the Advanced Recognition module engine object (for text recognition)
            EngineLoader.Engine.LoadModule(FREngineModuleEnum.FREM_AdvancedRecognition);
            EngineLoader.Engine.LoadModule(FREngineModuleEnum.FREM_MasterConfiguration);
            //Load the Context Knowledge module engine object (for better recognition)
            EngineLoader.Engine.LoadModule(FREngineModuleEnum.FREM_ContextKnowledge);
            EngineLoader.Engine.LoadModule(FREngineModuleEnum.FREM_DocumentConverter);

            // The profile is loaded after the modules above it.
            EngineLoader.Engine.LoadPredefinedProfile("DocumentConversion_Accuracy");

            EngineLoader.Engine.MessagesLanguage = MessagesLanguageEnum.MSC_LangChinesePRC;

        }

        private void unloadEngine()
        {
        }

        private void setupFREngine()
        {
            //Load module
            loadProfile();
        }

        /// <summary>
        /// This function runs the recognition process.
        /// </summary>
        private bool processWithEngine()
        {
            try
            {
                // Run the recognition process (OCR)
                // You may get recognition results in any format. The result text will be taken in the correct reading order
                // Recognition may complete successfully or fail, depending whether there was enough memory to complete it
                processImage();
            }
            catch (Exception)
            {
                // Exceptions are turned into false, and the caller then shows 识别失败 with a cancel
                // button.
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Recognizes the pages of listInFile in languageFormat and exports them to outputFileName
        /// as OcrOutPutType; the engine reports progress through the two handlers below.
        /// </summary>
        private void processImage()
        {
            setupFREngine();
            FRDocument document = EngineLoader.Engine.CreateFRDocument();
            try
            {
                document.RecognitionOnProgress += document_RecognitionOnProgress;
                document.ExportOnProgress += document_ExportOnProgress;
                foreach (string path in listInFile)
                {
                    document.AddImageFile(path);
                }
                document.Recognize(languageFormat);
                document.Export(outputFileName, OcrOutPutType);
            }
            finally
            {
                document.Close();
            }
        }

        private void OCRHandleDialog_Activated(object sender, System.EventArgs e)
        {
            // Activated fires again whenever the form regains focus, including right after the
            // save dialog closes. IsFirst makes the save prompt and recognition run only once.
            if (IsFirst)
            {
                IsFirst = false;
                // Lets the dialog paint itself before the modal save dialog takes over the message
                // loop.
                Application.DoEvents();
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.RestoreDirectory = true;
                // These codes must stay in step with FileExportFormat: 1 is TXT, 0 and 2 are DOCX,
                // 3 is XLSX and 4 is PDF.
                if (OutPutType==2 || OutPutType == 0)
                {
                    dialog.Filter = "DOCX files(*.docx)|*.docx";
                    dialog.DefaultExt = "docx"; 
                }
                else if (OutPutType == 1)
                {
                    dialog.Filter = "TXT files(*.txt)|*.txt";
                    dialog.DefaultExt = "txt";
                }
                else if (OutPutType == 4)
                {
                    dialog.Filter = "PDF files(*.pdf)|*.pdf";
                    dialog.DefaultExt = "pdf";
                }
                else if (OutPutType == 3)
                {
                    dialog.Filter = "Excel files(*.xlsx)|*.xlsx";
                    dialog.DefaultExt = "xlsx";
                }

                // The save dialog opens in the folder of the first input image, so the list must
                // hold at least one path or the indexer throws.
                dialog.InitialDirectory = PathUtils.SplitPath(listInFile[0])[0];
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    outputFileName = dialog.FileName.ToString();
                    // Recognition and export run synchronously on the UI thread, so the dialog
                    // only repaints through displayMessage's Update call.
                    if (this.BCR_main(listInFile, outputFileName))
                    {
                        btnCancel.Visible = true;
                        btnCancel.Text = "打开文件";
                        IsSuccess = true;
                    }
                    else
                    {
                        btnCancel.Visible = true;
                        btnCancel.Text = "取消";
                        statusBar.Text = "识别失败";
                    }
                }
                else
                {
                    // Setting DialogResult on a modal form closes it, so dismissing the save
                    // dialog closes this dialog as well.
                    this.DialogResult = DialogResult.Cancel;
                }
                dialog.Dispose();
            }
        }

        /// <summary>
        /// This function shows a message to the user
        /// </summary>
        /// <param name="text">the message to be displayed</param>
        private void displayMessage(string text)
        {
            statusBar.Text = text;
            // The message loop is blocked while the engine works, so Update forces the status text
            // to repaint immediately.
            this.Update();                                          // process pending paint events
        }

        /// <summary>
        /// This function is called by the engine during recognition process to report on progress
        /// </summary>
        /// <param name="sender">the FRDocument object that sent this message</param>
        /// <param name="Percentage">the completion percentage (0..100)</param>
        /// <param name="cancel">set to true by this fuction if you want to cancel the recognition process</param>
        private void document_RecognitionOnProgress(FRDocument sender, int Percentage, ref bool cancel)
        {
            displayMessage("正在进行 OCR 识别中... " + Percentage.ToString() + "% ");
            // The ProgressBar's default range is 0..100, which matches the engine's percentage. A
            // value outside the bar's range throws.
            progressBar.Value = Percentage;
            // Always false, so progress reporting never stops recognition.
            cancel = false;
        }


        private void document_ExportOnProgress(FRDocument sender, int Percentage, ref bool cancel)
        {
            displayMessage("正在保存识别结果中... " + Percentage.ToString() + "% ");
            progressBar.Value = Percentage;
            cancel = false;
        }

        #region combox 
        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="index"></param>
        public void FileExportFormat(int index)
        {
            // Codes 0 and 2 and any unknown value all map to DOCX. 1 maps to Unicode text, 3 to
            // XLSX and 4 to PDF.
            switch (index)
            {
                case 0:
                    OcrOutPutType = FileExportFormatEnum.FEF_DOCX;
                    break;
                case 1:
                    OcrOutPutType = FileExportFormatEnum.FEF_TextUnicodeDefaults;
                    break;
                case 2:
                    OcrOutPutType = FileExportFormatEnum.FEF_DOCX;
                    break;
                case 3:
                    OcrOutPutType = FileExportFormatEnum.FEF_XLSX;
                    break;
                case 4:
                    OcrOutPutType = FileExportFormatEnum.FEF_PDF;
                    break;
                default:
                    OcrOutPutType = FileExportFormatEnum.FEF_DOCX;
                    break;
            }
        }

        /// <summary>
        /// 语言
        /// </summary>
        /// <param name="index"></param>
        public void OcrLanguage(int index)
        {
            // The language is a comma-separated list of engine language names. Unknown indexes
            // fall back to "ChinesePRC,English".
            switch (index)
            {
                case 1:
                    languageFormat = "English";
                    break;
                case 2:
                    languageFormat = "ChinesePRC";
                    break;
                case 3:
                    languageFormat = "ChinesePRC,English";
                    break;
                case 4:
                    languageFormat = "ChineseTaiwan";
                    break;
                case 5:
                    languageFormat = "ChineseTaiwan,English";
                    break;
                case 6:
                    languageFormat = "ChineseTaiwan,ChinesePRC";
                    break;
                case 7:
                    languageFormat = "ChinesePRC,English,ChineseTaiwan";
                    break;
                case 8:
                    languageFormat = "Czech";
                    break;
                default:
                    languageFormat = "ChinesePRC,English";
                    break;
            }
        }
        #endregion
    }
}
