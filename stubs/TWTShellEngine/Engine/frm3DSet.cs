// Stand-in for the 3D settings dialog of the legacy engine; the settings are kept in [3D] of the
// settings file for the modules that draw in 3D.
using System.Drawing;
using System.Windows.Forms;

namespace TWTShellEngine.Private
{
    public class frm3DSet : Form
    {
        public frm3DSet()
        {
            Dialogs.NewDialog(this, "Настройки 3D", 320, 110, false);
            string file = TWTShell_LocalIni.TWTShell_LocalIni_Get();
            CheckBox hardware = new CheckBox { Text = "Аппаратное ускорение", Location = new Point(12, 10), Width = 296,
                Checked = TWTShellMinObject.StringToBool(IniFile.Read(file, "3D", "Hardware", "1"), true) };
            CheckBox antialias = new CheckBox { Text = "Сглаживание", Location = new Point(12, 36), Width = 296,
                Checked = TWTShellMinObject.StringToBool(IniFile.Read(file, "3D", "Antialiasing", "0"), false) };
            Controls.AddRange(new Control[] { hardware, antialias });
            Button ok = Dialogs.AddOkCancel(this, "OK");
            ok.Click += delegate
            {
                IniFile.Write(file, "3D", "Hardware", hardware.Checked ? "1" : "0");
                IniFile.Write(file, "3D", "Antialiasing", antialias.Checked ? "1" : "0");
            };
            AcceptButton = ok;
        }
    }
}
