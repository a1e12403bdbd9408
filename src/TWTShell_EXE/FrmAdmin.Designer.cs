namespace TWTShell_EXE
{
    partial class frmAdmin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem администраторToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSettingsPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuDoc;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuTS;
        private System.Windows.Forms.Button cmdChangePwd;
        private System.Windows.Forms.Button cmdSettings;
        private System.Windows.Forms.Button cmdInfoRes;
        private System.Windows.Forms.Button cmdCopy;
        private System.Windows.Forms.Button cmdAtsCust;
        private System.Windows.Forms.Button cmdKeySettings;
        private System.Windows.Forms.Button cmdDbView;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button cmdPasFolder;
        private System.Windows.Forms.Button cmd3d;
        private System.Windows.Forms.Button cmdDbMan;



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdmin));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.администраторToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingsPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdChangePwd = new System.Windows.Forms.Button();
            this.cmdSettings = new System.Windows.Forms.Button();
            this.cmdInfoRes = new System.Windows.Forms.Button();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.cmdAtsCust = new System.Windows.Forms.Button();
            this.cmdKeySettings = new System.Windows.Forms.Button();
            this.cmdDbView = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.cmdPasFolder = new System.Windows.Forms.Button();
            this.cmd3d = new System.Windows.Forms.Button();
            this.cmdDbMan = new System.Windows.Forms.Button();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.администраторToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(712, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // администраторToolStripMenuItem
            // 
            this.администраторToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettingsPathToolStripMenuItem,
            this.toolStripMenuItem1,
            this.mnuExit});
            this.администраторToolStripMenuItem.Name = "администраторToolStripMenuItem";
            this.администраторToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.администраторToolStripMenuItem.Text = "Файл";
            // 
            // mnuSettingsPathToolStripMenuItem
            // 
            this.mnuSettingsPathToolStripMenuItem.Name = "mnuSettingsPathToolStripMenuItem";
            this.mnuSettingsPathToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.mnuSettingsPathToolStripMenuItem.Text = "Где хранятся настройки программы?...";
            this.mnuSettingsPathToolStripMenuItem.Click += new System.EventHandler(this.mnuSettingsPathToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(284, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.ShortcutKeyDisplayString = "Alt+F4";
            this.mnuExit.Size = new System.Drawing.Size(287, 22);
            this.mnuExit.Text = "Выход";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDoc,
            this.mnuTS,
            this.toolStripSeparator2,
            this.mnuAbout});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.HelpToolStripMenuItem.Text = "Справка";
            // 
            // mnuDoc
            // 
            this.mnuDoc.Name = "mnuDoc";
            this.mnuDoc.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuDoc.Size = new System.Drawing.Size(215, 22);
            this.mnuDoc.Text = "Документация...";
            this.mnuDoc.Click += new System.EventHandler(this.mnuDoc_Click);
            // 
            // mnuTS
            // 
            this.mnuTS.Image = ((System.Drawing.Image)(resources.GetObject("mnuTS.Image")));
            this.mnuTS.Name = "mnuTS";
            this.mnuTS.Size = new System.Drawing.Size(215, 22);
            this.mnuTS.Text = "Техническая поддержка...";
            this.mnuTS.Click += new System.EventHandler(this.mnuTS_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(212, 6);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(215, 22);
            this.mnuAbout.Text = "О программе...";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // cmdChangePwd
            // 
            this.cmdChangePwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdChangePwd.Image = ((System.Drawing.Image)(resources.GetObject("cmdChangePwd.Image")));
            this.cmdChangePwd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdChangePwd.Location = new System.Drawing.Point(12, 36);
            this.cmdChangePwd.Name = "cmdChangePwd";
            this.cmdChangePwd.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdChangePwd.Size = new System.Drawing.Size(341, 60);
            this.cmdChangePwd.TabIndex = 1;
            this.cmdChangePwd.Text = "Пароль Администратора...";
            this.cmdChangePwd.UseVisualStyleBackColor = true;
            this.cmdChangePwd.Click += new System.EventHandler(this.tbChangePwd_Click);
            // 
            // cmdSettings
            // 
            this.cmdSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdSettings.Image = ((System.Drawing.Image)(resources.GetObject("cmdSettings.Image")));
            this.cmdSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSettings.Location = new System.Drawing.Point(359, 36);
            this.cmdSettings.Name = "cmdSettings";
            this.cmdSettings.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdSettings.Size = new System.Drawing.Size(341, 60);
            this.cmdSettings.TabIndex = 2;
            this.cmdSettings.Text = "Настройки программы...";
            this.cmdSettings.UseVisualStyleBackColor = true;
            this.cmdSettings.Click += new System.EventHandler(this.tbSettings_Click);
            // 
            // cmdInfoRes
            // 
            this.cmdInfoRes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdInfoRes.Image = ((System.Drawing.Image)(resources.GetObject("cmdInfoRes.Image")));
            this.cmdInfoRes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdInfoRes.Location = new System.Drawing.Point(12, 234);
            this.cmdInfoRes.Name = "cmdInfoRes";
            this.cmdInfoRes.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdInfoRes.Size = new System.Drawing.Size(341, 60);
            this.cmdInfoRes.TabIndex = 7;
            this.cmdInfoRes.Text = "Информационные ресурсы...";
            this.cmdInfoRes.UseVisualStyleBackColor = true;
            this.cmdInfoRes.Click += new System.EventHandler(this.tbInfoRes_Click);
            // 
            // cmdCopy
            // 
            this.cmdCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdCopy.Image = ((System.Drawing.Image)(resources.GetObject("cmdCopy.Image")));
            this.cmdCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCopy.Location = new System.Drawing.Point(12, 300);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdCopy.Size = new System.Drawing.Size(341, 60);
            this.cmdCopy.TabIndex = 9;
            this.cmdCopy.Text = "Копирование модулей ТВТ Shell...";
            this.cmdCopy.UseVisualStyleBackColor = true;
            this.cmdCopy.Click += new System.EventHandler(this.tbCopy_Click);
            // 
            // cmdAtsCust
            // 
            this.cmdAtsCust.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdAtsCust.Image = ((System.Drawing.Image)(resources.GetObject("cmdAtsCust.Image")));
            this.cmdAtsCust.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAtsCust.Location = new System.Drawing.Point(359, 234);
            this.cmdAtsCust.Name = "cmdAtsCust";
            this.cmdAtsCust.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdAtsCust.Size = new System.Drawing.Size(341, 60);
            this.cmdAtsCust.TabIndex = 8;
            this.cmdAtsCust.Text = "Папка настроек модулей ТВТ Shell...";
            this.cmdAtsCust.UseVisualStyleBackColor = true;
            this.cmdAtsCust.Click += new System.EventHandler(this.tbAtsCust_Click);
            // 
            // cmdKeySettings
            // 
            this.cmdKeySettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdKeySettings.Image = ((System.Drawing.Image)(resources.GetObject("cmdKeySettings.Image")));
            this.cmdKeySettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdKeySettings.Location = new System.Drawing.Point(12, 168);
            this.cmdKeySettings.Name = "cmdKeySettings";
            this.cmdKeySettings.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdKeySettings.Size = new System.Drawing.Size(341, 60);
            this.cmdKeySettings.TabIndex = 5;
            this.cmdKeySettings.Text = "Поиск электронного ключа...";
            this.cmdKeySettings.UseVisualStyleBackColor = true;
            this.cmdKeySettings.Click += new System.EventHandler(this.tbKeySettings_Click);
            // 
            // cmdDbView
            // 
            this.cmdDbView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdDbView.Image = ((System.Drawing.Image)(resources.GetObject("cmdDbView.Image")));
            this.cmdDbView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDbView.Location = new System.Drawing.Point(12, 102);
            this.cmdDbView.Name = "cmdDbView";
            this.cmdDbView.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdDbView.Size = new System.Drawing.Size(341, 60);
            this.cmdDbView.TabIndex = 3;
            this.cmdDbView.Text = "База данных пользователей \r\nи отчеты...";
            this.cmdDbView.UseVisualStyleBackColor = true;
            this.cmdDbView.Click += new System.EventHandler(this.tbDbView_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button1.Location = new System.Drawing.Point(512, 369);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(188, 38);
            this.button1.TabIndex = 11;
            this.button1.Text = "Выход";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // cmdPasFolder
            // 
            this.cmdPasFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdPasFolder.Image = ((System.Drawing.Image)(resources.GetObject("cmdPasFolder.Image")));
            this.cmdPasFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPasFolder.Location = new System.Drawing.Point(359, 168);
            this.cmdPasFolder.Name = "cmdPasFolder";
            this.cmdPasFolder.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdPasFolder.Size = new System.Drawing.Size(341, 60);
            this.cmdPasFolder.TabIndex = 6;
            this.cmdPasFolder.Text = "Папка регистрационных паролей...";
            this.cmdPasFolder.UseVisualStyleBackColor = true;
            this.cmdPasFolder.Click += new System.EventHandler(this.cmdPasFolder_Click);
            // 
            // cmd3d
            // 
            this.cmd3d.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmd3d.Image = ((System.Drawing.Image)(resources.GetObject("cmd3d.Image")));
            this.cmd3d.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmd3d.Location = new System.Drawing.Point(359, 300);
            this.cmd3d.Name = "cmd3d";
            this.cmd3d.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmd3d.Size = new System.Drawing.Size(341, 60);
            this.cmd3d.TabIndex = 10;
            this.cmd3d.Text = "Настройки 3D";
            this.cmd3d.UseVisualStyleBackColor = true;
            this.cmd3d.Click += new System.EventHandler(this.cmd3d_Click);
            // 
            // cmdDbMan
            // 
            this.cmdDbMan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdDbMan.Image = ((System.Drawing.Image)(resources.GetObject("cmdDbMan.Image")));
            this.cmdDbMan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDbMan.Location = new System.Drawing.Point(359, 102);
            this.cmdDbMan.Name = "cmdDbMan";
            this.cmdDbMan.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmdDbMan.Size = new System.Drawing.Size(341, 60);
            this.cmdDbMan.TabIndex = 4;
            this.cmdDbMan.Text = "Настройка и обслуживание\r\n базы данных пользователей...";
            this.cmdDbMan.UseVisualStyleBackColor = true;
            this.cmdDbMan.Click += new System.EventHandler(this.cmdDbMan_Click);
            // 
            // frmAdmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(712, 419);
            this.Controls.Add(this.cmd3d);
            this.Controls.Add(this.cmdPasFolder);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmdDbView);
            this.Controls.Add(this.cmdDbMan);
            this.Controls.Add(this.cmdKeySettings);
            this.Controls.Add(this.cmdAtsCust);
            this.Controls.Add(this.cmdCopy);
            this.Controls.Add(this.cmdInfoRes);
            this.Controls.Add(this.cmdSettings);
            this.Controls.Add(this.cmdChangePwd);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAdmin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Администратор ТВТ Shell";
            this.Shown += new System.EventHandler(this.frmAdmin_Shown);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
