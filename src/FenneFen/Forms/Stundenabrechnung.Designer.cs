namespace FenneFen.Forms
{
    partial class Stundenabrechnung
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.flpLohnartenAlle = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbLohnartenListen = new System.Windows.Forms.ComboBox();
            this.flpLohnartenMandant = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLohnArtenVorhandeneListeSpeichern = new System.Windows.Forms.Button();
            this.txtLohnlistenName = new System.Windows.Forms.TextBox();
            this.btnLohnArtenNeueListeSpeichern = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbAbrechnungszeitraumMonat = new System.Windows.Forms.ComboBox();
            this.cmbAbrechnungszeitraumJahr = new System.Windows.Forms.ComboBox();
            this.chkPersonalBeachteAustrittsdatum = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblLohnartNeuName = new System.Windows.Forms.Label();
            this.lblLohnartNeuKonto = new System.Windows.Forms.Label();
            this.lblLohnartNeuEinheit = new System.Windows.Forms.Label();
            this.lblLohnartNeuBeschreibung = new System.Windows.Forms.Label();
            this.txtNeueLohnartName = new System.Windows.Forms.TextBox();
            this.txtNeueLohnartKonto = new System.Windows.Forms.TextBox();
            this.cmbNeueLohnartEinheiten = new System.Windows.Forms.ComboBox();
            this.txtNeueLohnartBeschreibung = new System.Windows.Forms.TextBox();
            this.btnNeueLohnart = new System.Windows.Forms.Button();
            this.btnVorlageErstellen = new System.Windows.Forms.Button();
            this.picRunter = new System.Windows.Forms.PictureBox();
            this.picHoch = new System.Windows.Forms.PictureBox();
            this.picLohnartenListeLoeschen = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picRunter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLohnartenListeLoeschen)).BeginInit();
            this.SuspendLayout();
            // 
            // flpLohnartenAlle
            // 
            this.flpLohnartenAlle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flpLohnartenAlle.AutoScroll = true;
            this.flpLohnartenAlle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpLohnartenAlle.Location = new System.Drawing.Point(253, 23);
            this.flpLohnartenAlle.Name = "flpLohnartenAlle";
            this.flpLohnartenAlle.Size = new System.Drawing.Size(265, 307);
            this.flpLohnartenAlle.TabIndex = 0;
            this.flpLohnartenAlle.Tag = "links";
            // 
            // cmbLohnartenListen
            // 
            this.cmbLohnartenListen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLohnartenListen.FormattingEnabled = true;
            this.cmbLohnartenListen.Location = new System.Drawing.Point(524, 23);
            this.cmbLohnartenListen.Name = "cmbLohnartenListen";
            this.cmbLohnartenListen.Size = new System.Drawing.Size(267, 21);
            this.cmbLohnartenListen.TabIndex = 1;
            this.cmbLohnartenListen.SelectedIndexChanged += new System.EventHandler(this.cmbLohnartenListen_SelectedIndexChanged);
            // 
            // flpLohnartenMandant
            // 
            this.flpLohnartenMandant.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flpLohnartenMandant.AutoScroll = true;
            this.flpLohnartenMandant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpLohnartenMandant.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpLohnartenMandant.Location = new System.Drawing.Point(524, 50);
            this.flpLohnartenMandant.Name = "flpLohnartenMandant";
            this.flpLohnartenMandant.Size = new System.Drawing.Size(267, 196);
            this.flpLohnartenMandant.TabIndex = 2;
            this.flpLohnartenMandant.Tag = "rechts";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(250, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(243, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Vorhandene Lohnarten (Doppelklick übernehmen)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(521, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(232, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Ausgewählte Lohnarten (Doppelklick entfernen)";
            // 
            // btnLohnArtenVorhandeneListeSpeichern
            // 
            this.btnLohnArtenVorhandeneListeSpeichern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLohnArtenVorhandeneListeSpeichern.Location = new System.Drawing.Point(524, 252);
            this.btnLohnArtenVorhandeneListeSpeichern.Name = "btnLohnArtenVorhandeneListeSpeichern";
            this.btnLohnArtenVorhandeneListeSpeichern.Size = new System.Drawing.Size(267, 23);
            this.btnLohnArtenVorhandeneListeSpeichern.TabIndex = 5;
            this.btnLohnArtenVorhandeneListeSpeichern.Text = "Geänderte Liste speichern";
            this.btnLohnArtenVorhandeneListeSpeichern.UseVisualStyleBackColor = true;
            this.btnLohnArtenVorhandeneListeSpeichern.Click += new System.EventHandler(this.btnLohnArtenVorhandeneListeSpeichern_Click);
            // 
            // txtLohnlistenName
            // 
            this.txtLohnlistenName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtLohnlistenName.Location = new System.Drawing.Point(524, 281);
            this.txtLohnlistenName.Name = "txtLohnlistenName";
            this.txtLohnlistenName.Size = new System.Drawing.Size(267, 20);
            this.txtLohnlistenName.TabIndex = 6;
            // 
            // btnLohnArtenNeueListeSpeichern
            // 
            this.btnLohnArtenNeueListeSpeichern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLohnArtenNeueListeSpeichern.Location = new System.Drawing.Point(524, 307);
            this.btnLohnArtenNeueListeSpeichern.Name = "btnLohnArtenNeueListeSpeichern";
            this.btnLohnArtenNeueListeSpeichern.Size = new System.Drawing.Size(267, 23);
            this.btnLohnArtenNeueListeSpeichern.TabIndex = 7;
            this.btnLohnArtenNeueListeSpeichern.Text = "Auswahl als neue Liste speichern";
            this.btnLohnArtenNeueListeSpeichern.UseVisualStyleBackColor = true;
            this.btnLohnArtenNeueListeSpeichern.Click += new System.EventHandler(this.btnLohnArtenNeueListeSpeichern_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(832, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(173, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Abrechnungszeitraum (Monat/Jahr)";
            // 
            // cmbAbrechnungszeitraumMonat
            // 
            this.cmbAbrechnungszeitraumMonat.FormattingEnabled = true;
            this.cmbAbrechnungszeitraumMonat.Location = new System.Drawing.Point(835, 23);
            this.cmbAbrechnungszeitraumMonat.Name = "cmbAbrechnungszeitraumMonat";
            this.cmbAbrechnungszeitraumMonat.Size = new System.Drawing.Size(39, 21);
            this.cmbAbrechnungszeitraumMonat.TabIndex = 9;
            // 
            // cmbAbrechnungszeitraumJahr
            // 
            this.cmbAbrechnungszeitraumJahr.FormattingEnabled = true;
            this.cmbAbrechnungszeitraumJahr.Location = new System.Drawing.Point(884, 23);
            this.cmbAbrechnungszeitraumJahr.Name = "cmbAbrechnungszeitraumJahr";
            this.cmbAbrechnungszeitraumJahr.Size = new System.Drawing.Size(69, 21);
            this.cmbAbrechnungszeitraumJahr.TabIndex = 10;
            // 
            // chkPersonalBeachteAustrittsdatum
            // 
            this.chkPersonalBeachteAustrittsdatum.AutoSize = true;
            this.chkPersonalBeachteAustrittsdatum.Checked = true;
            this.chkPersonalBeachteAustrittsdatum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPersonalBeachteAustrittsdatum.Enabled = false;
            this.chkPersonalBeachteAustrittsdatum.Location = new System.Drawing.Point(959, 25);
            this.chkPersonalBeachteAustrittsdatum.Name = "chkPersonalBeachteAustrittsdatum";
            this.chkPersonalBeachteAustrittsdatum.Size = new System.Drawing.Size(140, 17);
            this.chkPersonalBeachteAustrittsdatum.TabIndex = 11;
            this.chkPersonalBeachteAustrittsdatum.Text = "Austrittsdatum beachten";
            this.chkPersonalBeachteAustrittsdatum.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(-3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(121, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Eigene Lohnart erstellen";
            // 
            // lblLohnartNeuName
            // 
            this.lblLohnartNeuName.AutoSize = true;
            this.lblLohnartNeuName.Location = new System.Drawing.Point(-3, 25);
            this.lblLohnartNeuName.Name = "lblLohnartNeuName";
            this.lblLohnartNeuName.Size = new System.Drawing.Size(35, 13);
            this.lblLohnartNeuName.TabIndex = 13;
            this.lblLohnartNeuName.Text = "Name";
            // 
            // lblLohnartNeuKonto
            // 
            this.lblLohnartNeuKonto.AutoSize = true;
            this.lblLohnartNeuKonto.Location = new System.Drawing.Point(-3, 54);
            this.lblLohnartNeuKonto.Name = "lblLohnartNeuKonto";
            this.lblLohnartNeuKonto.Size = new System.Drawing.Size(77, 13);
            this.lblLohnartNeuKonto.TabIndex = 14;
            this.lblLohnartNeuKonto.Text = "Konto-Nummer";
            // 
            // lblLohnartNeuEinheit
            // 
            this.lblLohnartNeuEinheit.AutoSize = true;
            this.lblLohnartNeuEinheit.Location = new System.Drawing.Point(-3, 80);
            this.lblLohnartNeuEinheit.Name = "lblLohnartNeuEinheit";
            this.lblLohnartNeuEinheit.Size = new System.Drawing.Size(78, 13);
            this.lblLohnartNeuEinheit.TabIndex = 15;
            this.lblLohnartNeuEinheit.Text = "Lohnart-Einheit";
            // 
            // lblLohnartNeuBeschreibung
            // 
            this.lblLohnartNeuBeschreibung.AutoSize = true;
            this.lblLohnartNeuBeschreibung.Location = new System.Drawing.Point(-3, 108);
            this.lblLohnartNeuBeschreibung.Name = "lblLohnartNeuBeschreibung";
            this.lblLohnartNeuBeschreibung.Size = new System.Drawing.Size(72, 13);
            this.lblLohnartNeuBeschreibung.TabIndex = 16;
            this.lblLohnartNeuBeschreibung.Text = "Beschreibung";
            // 
            // txtNeueLohnartName
            // 
            this.txtNeueLohnartName.Location = new System.Drawing.Point(90, 23);
            this.txtNeueLohnartName.Name = "txtNeueLohnartName";
            this.txtNeueLohnartName.Size = new System.Drawing.Size(145, 20);
            this.txtNeueLohnartName.TabIndex = 17;
            // 
            // txtNeueLohnartKonto
            // 
            this.txtNeueLohnartKonto.Location = new System.Drawing.Point(90, 52);
            this.txtNeueLohnartKonto.Name = "txtNeueLohnartKonto";
            this.txtNeueLohnartKonto.Size = new System.Drawing.Size(145, 20);
            this.txtNeueLohnartKonto.TabIndex = 18;
            // 
            // cmbNeueLohnartEinheiten
            // 
            this.cmbNeueLohnartEinheiten.FormattingEnabled = true;
            this.cmbNeueLohnartEinheiten.Location = new System.Drawing.Point(90, 78);
            this.cmbNeueLohnartEinheiten.Name = "cmbNeueLohnartEinheiten";
            this.cmbNeueLohnartEinheiten.Size = new System.Drawing.Size(145, 21);
            this.cmbNeueLohnartEinheiten.TabIndex = 19;
            // 
            // txtNeueLohnartBeschreibung
            // 
            this.txtNeueLohnartBeschreibung.Location = new System.Drawing.Point(90, 106);
            this.txtNeueLohnartBeschreibung.Multiline = true;
            this.txtNeueLohnartBeschreibung.Name = "txtNeueLohnartBeschreibung";
            this.txtNeueLohnartBeschreibung.Size = new System.Drawing.Size(145, 59);
            this.txtNeueLohnartBeschreibung.TabIndex = 20;
            // 
            // btnNeueLohnart
            // 
            this.btnNeueLohnart.Location = new System.Drawing.Point(90, 171);
            this.btnNeueLohnart.Name = "btnNeueLohnart";
            this.btnNeueLohnart.Size = new System.Drawing.Size(145, 23);
            this.btnNeueLohnart.TabIndex = 21;
            this.btnNeueLohnart.Text = "Neue Lohnart erstellen";
            this.btnNeueLohnart.Click += new System.EventHandler(this.btnNeueLohnart_Click);
            this.btnNeueLohnart.UseVisualStyleBackColor = true;
            // 
            // btnVorlageErstellen
            // 
            this.btnVorlageErstellen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnVorlageErstellen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVorlageErstellen.Location = new System.Drawing.Point(824, 307);
            this.btnVorlageErstellen.Name = "btnVorlageErstellen";
            this.btnVorlageErstellen.Size = new System.Drawing.Size(267, 23);
            this.btnVorlageErstellen.TabIndex = 22;
            this.btnVorlageErstellen.Text = "Vorlage erstellen";
            this.btnVorlageErstellen.UseVisualStyleBackColor = true;
            this.btnVorlageErstellen.Click += new System.EventHandler(this.btnVorlageErstellen_Click);
            // 
            // picRunter
            // 
            this.picRunter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRunter.Image = global::FenneFen.Properties.Resources.pfeilRunterBlau_64x64;
            this.picRunter.Location = new System.Drawing.Point(797, 147);
            this.picRunter.Name = "picRunter";
            this.picRunter.Size = new System.Drawing.Size(22, 22);
            this.picRunter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picRunter.TabIndex = 26;
            this.picRunter.TabStop = false;
            this.picRunter.Click += new System.EventHandler(this.picHochRunter_Click);
            // 
            // picHoch
            // 
            this.picHoch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHoch.Image = global::FenneFen.Properties.Resources.pfeilHochBlau_64x64;
            this.picHoch.Location = new System.Drawing.Point(797, 119);
            this.picHoch.Name = "picHoch";
            this.picHoch.Size = new System.Drawing.Size(22, 22);
            this.picHoch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHoch.TabIndex = 25;
            this.picHoch.TabStop = false;
            this.picHoch.Click += new System.EventHandler(this.picHochRunter_Click);
            // 
            // picLohnartenListeLoeschen
            // 
            this.picLohnartenListeLoeschen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLohnartenListeLoeschen.Image = global::FenneFen.Properties.Resources.radiergummi_64x64;
            this.picLohnartenListeLoeschen.Location = new System.Drawing.Point(797, 22);
            this.picLohnartenListeLoeschen.Name = "picLohnartenListeLoeschen";
            this.picLohnartenListeLoeschen.Size = new System.Drawing.Size(22, 22);
            this.picLohnartenListeLoeschen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLohnartenListeLoeschen.TabIndex = 24;
            this.picLohnartenListeLoeschen.TabStop = false;
            this.picLohnartenListeLoeschen.Click += new System.EventHandler(this.picLohnartenListeLoeschen_Click);
            // 
            // Stundenabrechnung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picRunter);
            this.Controls.Add(this.picHoch);
            this.Controls.Add(this.picLohnartenListeLoeschen);
            this.Controls.Add(this.btnVorlageErstellen);
            this.Controls.Add(this.btnNeueLohnart);
            this.Controls.Add(this.txtNeueLohnartBeschreibung);
            this.Controls.Add(this.cmbNeueLohnartEinheiten);
            this.Controls.Add(this.txtNeueLohnartKonto);
            this.Controls.Add(this.txtNeueLohnartName);
            this.Controls.Add(this.lblLohnartNeuBeschreibung);
            this.Controls.Add(this.lblLohnartNeuEinheit);
            this.Controls.Add(this.lblLohnartNeuKonto);
            this.Controls.Add(this.lblLohnartNeuName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkPersonalBeachteAustrittsdatum);
            this.Controls.Add(this.cmbAbrechnungszeitraumJahr);
            this.Controls.Add(this.cmbAbrechnungszeitraumMonat);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnLohnArtenNeueListeSpeichern);
            this.Controls.Add(this.txtLohnlistenName);
            this.Controls.Add(this.btnLohnArtenVorhandeneListeSpeichern);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.flpLohnartenMandant);
            this.Controls.Add(this.cmbLohnartenListen);
            this.Controls.Add(this.flpLohnartenAlle);
            this.Name = "Stundenabrechnung";
            this.Size = new System.Drawing.Size(1115, 333);
            this.Load += new System.EventHandler(this.Stundenabrechnung_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picRunter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLohnartenListeLoeschen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpLohnartenAlle;
        private System.Windows.Forms.ComboBox cmbLohnartenListen;
        private System.Windows.Forms.FlowLayoutPanel flpLohnartenMandant;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnLohnArtenVorhandeneListeSpeichern;
        private System.Windows.Forms.TextBox txtLohnlistenName;
        private System.Windows.Forms.Button btnLohnArtenNeueListeSpeichern;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbAbrechnungszeitraumMonat;
        private System.Windows.Forms.ComboBox cmbAbrechnungszeitraumJahr;
        private System.Windows.Forms.CheckBox chkPersonalBeachteAustrittsdatum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblLohnartNeuName;
        private System.Windows.Forms.Label lblLohnartNeuKonto;
        private System.Windows.Forms.Label lblLohnartNeuEinheit;
        private System.Windows.Forms.Label lblLohnartNeuBeschreibung;
        private System.Windows.Forms.TextBox txtNeueLohnartName;
        private System.Windows.Forms.TextBox txtNeueLohnartKonto;
        private System.Windows.Forms.ComboBox cmbNeueLohnartEinheiten;
        private System.Windows.Forms.TextBox txtNeueLohnartBeschreibung;
        private System.Windows.Forms.Button btnNeueLohnart;
        private System.Windows.Forms.Button btnVorlageErstellen;
        private System.Windows.Forms.PictureBox picLohnartenListeLoeschen;
        private System.Windows.Forms.PictureBox picHoch;
        private System.Windows.Forms.PictureBox picRunter;
    }
}
