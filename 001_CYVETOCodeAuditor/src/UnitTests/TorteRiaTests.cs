/*
 * Holds reflection helpers for reaching non-public members, and a fixture that checks the
 * configured database file is not marked read-only.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using NUnit.Framework;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.UnitTests
{
    public class TestHelper
    {
        public static object CreateInstance(Type t, object[] args, BindingFlags flags)
        {
            // Passes no binder or culture, so the constructor is chosen by the default binder from
            // the given flags and argument types.
            return Activator.CreateInstance(t, flags, null, args, null);
        }

        public static object GetField(object o, string member, BindingFlags flags)
        {
            Type t = o.GetType();

            FieldInfo fi = t.GetField(member, flags);
            // Returns null both when no field matches the name and flags and when the field itself
            // holds null.
            if (fi == null) return null;

            return fi.GetValue(o);
        }

        public static string ToString(object o)
        {
            if (o == null) return "<null>";

            return o.ToString();
        }
    }

    [TestFixture]
    public class TorteRiaTests
    {
        private CodeAuditorApplication _ca;

        [SetUp]
        public void Init()
        {
            _ca = CodeAuditorApplication.Instance;
        }

        #region Tests

        [Test]
        public void TestDatabaseIsWritable()
        {
            string localFile = CodeAuditorConfiguration.Instance.DbPath;
            Console.WriteLine("DBPath:" + localFile);

            FileInfo fi = new FileInfo(localFile);
            FileAttributes att = File.GetAttributes(localFile);
            // Masks the attributes with ReadOnly, so any nonzero result, such as 1 when the flag
            // is set, fails. File.GetAttributes throws if the path does not exist.
            Assert.AreEqual(0, ((int)att & (int)FileAttributes.ReadOnly), "Database cannot be readonly");
        }

        #endregion
    }
}
