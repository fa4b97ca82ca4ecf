// Stands in for the maker's 2D model generator ModGen2D.exe (in the model generator's installation folder).
// It takes the arguments the program starts it with, "<control file>" -pipe [-lang=en], reads the control
// file, checks that it names a model and that the folders it names exist (the elevation data of a new
// model, the existing model of an update, relative to the control file's folder), reports its end and
// ends. It computes nothing and writes no model.
using System.IO;
using System.Xml;

namespace ModGen2D
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0 || !File.Exists(args[0]))
            {
                return ProcessReport.End(args, null, "Control file not found: " + (args.Length == 0 ? "" : args[0]));
            }
            var control = new XmlDocument();
            control.Load(args[0]);
            XmlNode module = control.SelectSingleNode("RISURSIM/modules/RisoModModule");
            string model = module?["modelname"]?.InnerText;
            if (string.IsNullOrEmpty(model))
            {
                return ProcessReport.End(args, null, "The control file names no model: " + args[0]);
            }
            foreach (string name in new[] { "elevation_data_directory", "external_tin_directory" })
            {
                string folder = module[name]?.InnerText;
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(Path.Combine(Path.GetDirectoryName(args[0]), folder)))
                {
                    return ProcessReport.End(args, null, "Folder not found: " + folder);
                }
            }
            return ProcessReport.End(args, "Model generation of " + model + " ended.", null);
        }
    }
}
