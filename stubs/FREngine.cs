// Stand-in for FREngine, the OCR engine that the OCR dialog drives through EngineLoader (outside
// code that no registry serves). Recognition is handed to tesseract (Debian's tesseract-ocr with
// the chi-sim and eng data); the export writes the asked format for real: UTF-8 text, a .docx or
// .xlsx through the Open XML SDK, or a PDF of the page images with their text layer, which
// tesseract makes page by page and PDFsharp joins.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Spreadsheet = DocumentFormat.OpenXml.Spreadsheet;
using Word = DocumentFormat.OpenXml.Wordprocessing;

namespace FREngine
{
    public enum FileExportFormatEnum
    {
        FEF_TextUnicodeDefaults, FEF_DOCX, FEF_XLSX, FEF_PDF
    }

    public enum FREngineModuleEnum
    {
        FREM_ImagePreprocessing, FREM_AdvancedRecognition, FREM_MasterConfiguration, FREM_ContextKnowledge, FREM_DocumentConverter
    }

    public enum MessagesLanguageEnum
    {
        MSC_LangChinesePRC
    }

    public delegate void ProgressEventHandler(FRDocument sender, int percentage, ref bool cancel);

    public class Engine
    {
        public MessagesLanguageEnum MessagesLanguage { get; set; }

        /// <summary>Every module is part of tesseract; there is nothing to load.</summary>
        public void LoadModule(FREngineModuleEnum module)
        {
        }

        /// <summary>
        /// Ignores the profile name, while the engine's LoadPredefinedProfile applies the named set
        /// of processing settings.
        /// </summary>
        public void LoadPredefinedProfile(string profile)
        {
        }

        public FRDocument CreateFRDocument()
        {
            return new FRDocument();
        }
    }

    /// <summary>The pages to recognize, their text once recognized, and the export.</summary>
    public class FRDocument
    {
        private readonly List<string> pages = new List<string>();
        private readonly List<string> texts = new List<string>();
        private string languages = "eng";

        public event ProgressEventHandler RecognitionOnProgress;
        public event ProgressEventHandler ExportOnProgress;

        public void AddImageFile(string path)
        {
            pages.Add(path.Replace('\\', '/'));
        }

        /// <summary>Engine language names ("ChinesePRC,English") as tesseract's ("chi_sim+eng").</summary>
        private static string Tesseract(string language)
        {
            Dictionary<string, string> codes = new Dictionary<string, string>
            {
                { "English", "eng" }, { "ChinesePRC", "chi_sim" }, { "ChineseTaiwan", "chi_tra" }, { "Czech", "ces" }
            };
            // Only these four names map, so any other engine language name throws
            // KeyNotFoundException here, while the engine itself accepts many more languages.
            return string.Join("+", language.Split(',').Select(l => codes[l.Trim()]).Distinct());
        }

        private static string Run(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("tesseract", arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.StandardOutputEncoding = Encoding.UTF8;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("tesseract: " + error);
                }
                return output;
            }
        }

        private static bool Report(ProgressEventHandler handler, FRDocument sender, int done, int total)
        {
            bool cancel = false;
            if (handler != null)
            {
                handler(sender, done * 100 / total, ref cancel);
            }
            return cancel;
        }

        /// <summary>Recognizes every page in the languages; a page tesseract cannot read throws.</summary>
        public void Recognize(string language)
        {
            languages = Tesseract(language);
            texts.Clear();
            foreach (string page in pages)
            {
                texts.Add(Run("\"" + page + "\" stdout -l " + languages).Trim());
                if (Report(RecognitionOnProgress, this, texts.Count, pages.Count))
                {
                    throw new OperationCanceledException();
                }
            }
        }

        public void Export(string fileName, FileExportFormatEnum format)
        {
            string[] lines = string.Join("\n", texts).Split('\n');
            switch (format)
            {
                case FileExportFormatEnum.FEF_TextUnicodeDefaults:
                    File.WriteAllText(fileName, string.Join("\n", texts), Encoding.UTF8);
                    break;
                case FileExportFormatEnum.FEF_DOCX:
                    using (WordprocessingDocument doc = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document))
                    {
                        doc.AddMainDocumentPart().Document = new Word.Document(new Word.Body(lines.Select(l => new Word.Paragraph(new Word.Run(new Word.Text(l))))));
                    }
                    break;
                case FileExportFormatEnum.FEF_XLSX:
                    using (SpreadsheetDocument doc = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
                    {
                        WorkbookPart book = doc.AddWorkbookPart();
                        WorksheetPart sheet = book.AddNewPart<WorksheetPart>();
                        sheet.Worksheet = new Spreadsheet.Worksheet(new Spreadsheet.SheetData(lines.Select(l => new Spreadsheet.Row(
                            new Spreadsheet.Cell { DataType = Spreadsheet.CellValues.InlineString, InlineString = new Spreadsheet.InlineString(new Spreadsheet.Text(l)) }))));
                        book.Workbook = new Spreadsheet.Workbook(new Spreadsheet.Sheets(new Spreadsheet.Sheet { Id = book.GetIdOfPart(sheet), SheetId = 1, Name = "OCR" }));
                    }
                    break;
                case FileExportFormatEnum.FEF_PDF:
                    string dir = Path.Combine(Path.GetTempPath(), "FREngine_" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(dir);
                    using (PdfDocument joined = new PdfDocument())
                    {
                        for (int i = 0; i < pages.Count; i++)
                        {
                            string part = Path.Combine(dir, i.ToString());
                            Run("\"" + pages[i] + "\" \"" + part + "\" -l " + languages + " pdf");
                            using (PdfDocument page = PdfReader.Open(part + ".pdf", PdfDocumentOpenMode.Import))
                            {
                                foreach (PdfPage p in page.Pages)
                                {
                                    joined.AddPage(p);
                                }
                            }
                            Report(ExportOnProgress, this, i + 1, pages.Count);
                        }
                        // PDFsharp waits on its own tasks; off the UI thread they cannot wait on its message loop.
                        System.Threading.Tasks.Task.Run(() => joined.Save(fileName)).Wait();
                    }
                    Directory.Delete(dir, true);
                    return;
            }
            Report(ExportOnProgress, this, 1, 1);
        }

        public void Close()
        {
            pages.Clear();
            texts.Clear();
        }
    }
}
