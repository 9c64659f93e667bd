// Sample code for the Sample Job of the rules database: each sample rule finds something here.
using System;
using System.IO;
using System.Windows.Forms;

namespace Samples
{
    public class Settings
    {
        public string Load(string fileName)
        {
            try
            {
                return File.ReadAllText(fileName);
            }
            catch (IOException ex) { }
            MessageBox.Show("The settings file " + fileName + " could not be read, so the program starts with its default settings.");
            return String.Empty;
        }
    }
}
