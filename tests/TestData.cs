using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using Xunit.Sdk;

namespace PhotoChemCAD.Tests
{
    /// <summary>
    /// Files written for a test in a folder of its own, and access to the main form's handlers
    /// as the menu and toolbar call them.
    /// </summary>
    static class TestData
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pcc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes a Gaussian band sampled every nm, "x,y" a line, under a header line.
        /// </summary>
        public static string Gaussian(string dir, string name, float peak, float sigma, float height, float low = 300, float high = 700)
        {
            List<string> lines = new List<string> { "Wavelength,Intensity" };
            for (float x = low; x <= high; x++)
            {
                double y = height * Math.Exp(-(x - peak) * (x - peak) / (2 * sigma * sigma));
                lines.Add(x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString("R", CultureInfo.InvariantCulture));
            }
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Runs f with the current culture set to the named one, such as "de-DE" with its decimal
        /// comma.
        /// </summary>
        public static T InCulture<T>(string name, Func<T> f)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try { return f(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        public static PhotoChemCADMainForm NewMainForm()
        {
            PhotoChemCADMainForm form = new PhotoChemCADMainForm();
            form.Show();
            return form;
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// Calls a private method or handler of the object with the given arguments.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        /// <summary>
        /// Calls a private event handler of the form, as its menu item or button does.
        /// </summary>
        public static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }
    }

    /// <summary>
    /// Disposes the windows a test left open, so that a later test's message loop does not paint
    /// them.
    /// </summary>
    class DisposeFormsAttribute : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo methodUnderTest)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }
    }
}
