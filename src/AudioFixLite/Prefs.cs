using System;

namespace AudioFixLite
{
    /// <summary>
    /// The program's settings. Prefs.data holds them while it runs; Load and Save read and write
    /// them as one XML file in the user's settings folder.
    /// </summary>
    public class Prefs
    {
        public static Prefs data = new Prefs();
        /// <summary>Where the settings file is; the folder is made when it is saved.</summary>
        public static string filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "AudioFixLite", "prefs.xml");

        public bool saveID3 = true;
        public bool applyFontToDialog = false;
        public string fontFamily = "";
        public double fontSize = 9.0;
        // Check phase gap: samples in a block, samples at each block's edges left out, the level in
        // dB under which a block is silence, the largest gap looked for, and whether one block that
        // stands alone may decide.
        public int unitCount = 8192;
        public int edgeCount = 64;
        public double checkLevel = -50.0;
        public int gapHint = 32;
        public bool enableOne = false;
        // Check click noise: a sample is a click when its step is above clickNoiseThrFix of full
        // scale and above clickNoiseThrAvrMag1 times the average step (clickNoiseCvgThrAvrMag times
        // until the average holds clickNoiseAvrCount steps); the click goes on while the step stays
        // above clickNoiseThrAvrMag2 times that average. Clicks less than clickNoiseMaxDistance
        // samples apart are one click.
        public double clickNoiseThrFix = 0.1;
        public int clickNoiseThrAvrMag1 = 8;
        public int clickNoiseThrAvrMag2 = 3;
        public int clickNoiseCvgThrAvrMag = 16;
        public int clickNoiseAvrCount = 64;
        public int clickNoiseMaxDistance = 8;
        public bool clickNoiseLeft = true;
        public bool clickNoiseRight = true;
        public bool saveLogOnCheckClickNoise = false;
        public bool repairOnCheckClickNoise = false;

        /// <summary>The font of the dialogs: the list's one when applyFontToDialog is on.</summary>
        public static System.Drawing.Font DialogFont()
        {
            if (Prefs.data.applyFontToDialog && !string.IsNullOrEmpty(Prefs.data.fontFamily) && Prefs.data.fontSize > 0.0) {
                return new System.Drawing.Font(Prefs.data.fontFamily, (float)Prefs.data.fontSize);
            }
            return System.Drawing.SystemFonts.MessageBoxFont;
        }

        /// <summary>Reads the settings file; without one, or with one that can't be read, the defaults stay.</summary>
        public static void Load()
        {
            try {
                using (System.IO.FileStream fs = System.IO.File.OpenRead(Prefs.filePath)) {
                    Prefs.data = (Prefs)new System.Xml.Serialization.XmlSerializer(typeof(Prefs)).Deserialize(fs);
                }
            }
            catch (Exception) {
            }
        }

        public static void Save()
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Prefs.filePath));
            using (System.IO.FileStream fs = System.IO.File.Create(Prefs.filePath)) {
                new System.Xml.Serialization.XmlSerializer(typeof(Prefs)).Serialize(fs, Prefs.data);
            }
        }
    }
}
