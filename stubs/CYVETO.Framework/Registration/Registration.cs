// Stand-in for CYVETO.Framework.Registration (the maker's licence check). This edition is the
// free one: no licence key exists, so every check answers unregistered (ReadOnly) and nothing
// can turn that into a registered answer. ShowAbout shows a plain about box.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.Framework.Registration
{
    public enum enumRegisterType
    {
        RegisterProduct
    }

    public enum RegistrationStatus
    {
        Valid,
        ReadOnly
    }

    /// <summary>
    /// Licence state of one product, and its about box.
    /// </summary>
    public class Registration
    {
        private readonly enumRegisterType _registerType;
        private readonly int _productId;
        private readonly string _productName;
        private readonly Version _productVersion;
        private readonly string _description;
        private readonly string _documentationUrl;
        private readonly string _informationUrl;
        private RegistrationStatus _status = RegistrationStatus.ReadOnly;

        public Registration(enumRegisterType registerType, int productId, string productName, Version productVersion,
            string description, string documentationUrl, string informationUrl)
        {
            _registerType = registerType;
            _productId = productId;
            _productName = productName;
            _productVersion = productVersion;
            _description = description;
            _documentationUrl = documentationUrl;
            _informationUrl = informationUrl;
        }

        public RegistrationStatus RegistrationStatus
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Looks for a licence of this product. The free edition holds none, so the answer is
        /// always false.
        /// </summary>
        public bool IsRegistered(bool checkLicence)
        {
            return false;
        }

        /// <summary>
        /// Turns the licence answer and the product's licence text into a status. Without a licence
        /// there is nothing to decrypt: the status is ReadOnly whatever is passed in.
        /// </summary>
        public RegistrationStatus Decrypt(bool registered, byte[] cipherText)
        {
            return RegistrationStatus.ReadOnly;
        }

        /// <summary>
        /// Shows a plain about box: product, version, description, links and the edition.
        /// </summary>
        public void ShowAbout()
        {
            using (Form form = new Form())
            {
                form.Text = "About " + _productName;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(420, 230);

                Label text = new Label();
                text.Location = new Point(12, 12);
                text.Size = new Size(396, 170);
                text.Text = _productName + Environment.NewLine
                    + "Version " + _productVersion + Environment.NewLine + Environment.NewLine
                    + _description + Environment.NewLine + Environment.NewLine
                    + "Documentation: " + _documentationUrl + Environment.NewLine
                    + "Information: " + _informationUrl + Environment.NewLine + Environment.NewLine
                    + "Free edition (unregistered).";

                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Location = new Point(333, 195);

                form.Controls.Add(text);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.CancelButton = ok;
                form.ShowDialog();
            }
        }
    }
}
