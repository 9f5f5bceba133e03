// Stand-in for GhostscriptSharp: GenerateOutput runs Debian's ghostscript program (gs) with the
// settings that jOCR.Engine sets, instead of calling the Windows gsdll.
using System;
using System.Diagnostics;
using System.Drawing;
using GhostscriptSharp.Settings;

namespace GhostscriptSharp
{
    public class GhostscriptSettings
    {
        public GhostscriptDevices Device { get; set; }
        public GhostscriptPages Page { get; set; }
        public Size Resolution { get; set; }
        public GhostscriptPageSize Size { get; set; }
    }

    public static class GhostscriptWrapper
    {
        /// <summary>
        /// Renders the input file into p_outputPath, where gs expands "%03d" to the page number.
        /// </summary>
        public static void GenerateOutput(string p_inputPath, string p_outputPath, GhostscriptSettings p_settings)
        {
            string args = string.Format("-dNOPAUSE -dBATCH -dSAFER -q -sDEVICE={0} -r{1}x{2}",
                p_settings.Device, p_settings.Resolution.Width, p_settings.Resolution.Height);
            if (p_settings.Size != null)
                args += " -sPAPERSIZE=" + p_settings.Size.Native;
            if (p_settings.Page != null && !p_settings.Page.AllPages)
                args += string.Format(" -dFirstPage={0} -dLastPage={1}", p_settings.Page.Start, p_settings.Page.End);
            args += string.Format(" \"-sOutputFile={0}\" \"{1}\"", p_outputPath, p_inputPath);

            ProcessStartInfo start = new ProcessStartInfo("gs", args);
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            using (Process gs = Process.Start(start))
            {
                string error = gs.StandardError.ReadToEnd();
                gs.WaitForExit();
                if (gs.ExitCode != 0)
                    throw new InvalidOperationException("Ghostscript: " + error);
            }
        }
    }
}

namespace GhostscriptSharp.Settings
{
    public enum GhostscriptDevices
    {
        /// <summary>
        /// Only tiff32nc is defined here, while GhostscriptSharp's enum lists many output devices.
        /// </summary>
        tiff32nc
    }

    public enum GhostscriptPageSizes
    {
        /// <summary>
        /// Only letter is defined here, of the library's many paper sizes.
        /// </summary>
        letter
    }

    public class GhostscriptPages
    {
        public int Start { get; set; }
        public int End { get; set; }
        public bool AllPages { get; set; }
    }

    public class GhostscriptPageSize
    {
        public GhostscriptPageSizes Native { get; set; }
    }
}
