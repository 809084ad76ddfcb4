using System.Drawing;
using System.Windows.Forms;

using CatChecker.Library.StateViewer;

namespace CatChecker.PluginBesprechungszimmer
{
    partial class BesprechungszimmerControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblIstBesprechungszimmer = new Label();
            this.txtIstBesprechungszimmer = new TextBox();
            this.grpBesprechungszimmer = new GroupBox();
            this.lblAC2ClientVersion = new Label();
            this.txtAC2ClientVersion = new TextBox();
            this.stvAC2ClientVersion = new StateViewerControl();
            this.lblShutdownTask = new Label();
            this.txtShutdownTask = new TextBox();
            this.stvShutdownTask = new StateViewerControl();
            this.lblUSBDokukamera = new Label();
            this.txtUSBDokukamera = new TextBox();
            this.stvUSBDokukamera = new StateViewerControl();
            this.lblEscriptStatus = new Label();
            this.txtEscriptStatus = new TextBox();
            this.stvEscriptStatus = new StateViewerControl();
            this.lblEscriptProzessID = new Label();
            this.txtEscriptProzessID = new TextBox();
            this.lblEscriptDienstStatus = new Label();
            this.txtEscriptDienstStatus = new TextBox();
            this.lblEscriptGestartet = new Label();
            this.txtEscriptGestartet = new TextBox();
            this.lblSystemTyp = new Label();
            this.txtSystemTyp = new TextBox();
            this.stvSystemTyp = new StateViewerControl();
            this.lblPowerPolicy = new Label();
            this.txtPowerPolicy = new TextBox();
            this.stvPowerPolicy = new StateViewerControl();
            this.lblSCCMPaket = new Label();
            this.txtSCCMPaket = new TextBox();
            this.stvSCCMPaket = new StateViewerControl();
            this.grpBesprechungszimmer.SuspendLayout();
            this.SuspendLayout();
            this.lblIstBesprechungszimmer.Location = new Point(10, 13);
            this.lblIstBesprechungszimmer.Size = new Size(150, 20);
            this.lblIstBesprechungszimmer.Text = "Besprechungszimmer:";
            this.txtIstBesprechungszimmer.Location = new Point(175, 10);
            this.txtIstBesprechungszimmer.ReadOnly = true;
            this.txtIstBesprechungszimmer.Size = new Size(480, 20);
            this.grpBesprechungszimmer.Controls.Add(this.lblAC2ClientVersion);
            this.grpBesprechungszimmer.Controls.Add(this.txtAC2ClientVersion);
            this.grpBesprechungszimmer.Controls.Add(this.stvAC2ClientVersion);
            this.grpBesprechungszimmer.Controls.Add(this.lblShutdownTask);
            this.grpBesprechungszimmer.Controls.Add(this.txtShutdownTask);
            this.grpBesprechungszimmer.Controls.Add(this.stvShutdownTask);
            this.grpBesprechungszimmer.Controls.Add(this.lblUSBDokukamera);
            this.grpBesprechungszimmer.Controls.Add(this.txtUSBDokukamera);
            this.grpBesprechungszimmer.Controls.Add(this.stvUSBDokukamera);
            this.grpBesprechungszimmer.Controls.Add(this.lblEscriptStatus);
            this.grpBesprechungszimmer.Controls.Add(this.txtEscriptStatus);
            this.grpBesprechungszimmer.Controls.Add(this.stvEscriptStatus);
            this.grpBesprechungszimmer.Controls.Add(this.lblEscriptProzessID);
            this.grpBesprechungszimmer.Controls.Add(this.txtEscriptProzessID);
            this.grpBesprechungszimmer.Controls.Add(this.lblEscriptDienstStatus);
            this.grpBesprechungszimmer.Controls.Add(this.txtEscriptDienstStatus);
            this.grpBesprechungszimmer.Controls.Add(this.lblEscriptGestartet);
            this.grpBesprechungszimmer.Controls.Add(this.txtEscriptGestartet);
            this.grpBesprechungszimmer.Controls.Add(this.lblSystemTyp);
            this.grpBesprechungszimmer.Controls.Add(this.txtSystemTyp);
            this.grpBesprechungszimmer.Controls.Add(this.stvSystemTyp);
            this.grpBesprechungszimmer.Controls.Add(this.lblPowerPolicy);
            this.grpBesprechungszimmer.Controls.Add(this.txtPowerPolicy);
            this.grpBesprechungszimmer.Controls.Add(this.stvPowerPolicy);
            this.grpBesprechungszimmer.Controls.Add(this.lblSCCMPaket);
            this.grpBesprechungszimmer.Controls.Add(this.txtSCCMPaket);
            this.grpBesprechungszimmer.Controls.Add(this.stvSCCMPaket);
            this.grpBesprechungszimmer.Location = new Point(10, 40);
            this.grpBesprechungszimmer.Size = new Size(665, 330);
            this.grpBesprechungszimmer.Text = "Prüfungen";
            this.lblAC2ClientVersion.Location = new Point(10, 28);
            this.lblAC2ClientVersion.Size = new Size(155, 20);
            this.lblAC2ClientVersion.Text = "AC2 Client-Version:";
            this.txtAC2ClientVersion.Location = new Point(165, 25);
            this.txtAC2ClientVersion.ReadOnly = true;
            this.txtAC2ClientVersion.Size = new Size(365, 20);
            this.stvAC2ClientVersion.Location = new Point(535, 25);
            this.stvAC2ClientVersion.Size = new Size(120, 20);
            this.lblShutdownTask.Location = new Point(10, 58);
            this.lblShutdownTask.Size = new Size(155, 20);
            this.lblShutdownTask.Text = "Shutdown-Task:";
            this.txtShutdownTask.Location = new Point(165, 55);
            this.txtShutdownTask.ReadOnly = true;
            this.txtShutdownTask.Size = new Size(365, 20);
            this.stvShutdownTask.Location = new Point(535, 55);
            this.stvShutdownTask.Size = new Size(120, 20);
            this.lblUSBDokukamera.Location = new Point(10, 88);
            this.lblUSBDokukamera.Size = new Size(155, 20);
            this.lblUSBDokukamera.Text = "USB-Dokumentenkamera:";
            this.txtUSBDokukamera.Location = new Point(165, 85);
            this.txtUSBDokukamera.ReadOnly = true;
            this.txtUSBDokukamera.Size = new Size(365, 20);
            this.stvUSBDokukamera.Location = new Point(535, 85);
            this.stvUSBDokukamera.Size = new Size(120, 20);
            this.lblEscriptStatus.Location = new Point(10, 118);
            this.lblEscriptStatus.Size = new Size(155, 20);
            this.lblEscriptStatus.Text = "eScript-Status:";
            this.txtEscriptStatus.Location = new Point(165, 115);
            this.txtEscriptStatus.ReadOnly = true;
            this.txtEscriptStatus.Size = new Size(365, 20);
            this.stvEscriptStatus.Location = new Point(535, 115);
            this.stvEscriptStatus.Size = new Size(120, 20);
            this.lblEscriptProzessID.Location = new Point(10, 148);
            this.lblEscriptProzessID.Size = new Size(155, 20);
            this.lblEscriptProzessID.Text = "eScript Prozess-ID:";
            this.txtEscriptProzessID.Location = new Point(165, 145);
            this.txtEscriptProzessID.ReadOnly = true;
            this.txtEscriptProzessID.Size = new Size(490, 20);
            this.lblEscriptDienstStatus.Location = new Point(10, 178);
            this.lblEscriptDienstStatus.Size = new Size(155, 20);
            this.lblEscriptDienstStatus.Text = "eScript Dienststatus:";
            this.txtEscriptDienstStatus.Location = new Point(165, 175);
            this.txtEscriptDienstStatus.ReadOnly = true;
            this.txtEscriptDienstStatus.Size = new Size(490, 20);
            this.lblEscriptGestartet.Location = new Point(10, 208);
            this.lblEscriptGestartet.Size = new Size(155, 20);
            this.lblEscriptGestartet.Text = "eScript gestartet:";
            this.txtEscriptGestartet.Location = new Point(165, 205);
            this.txtEscriptGestartet.ReadOnly = true;
            this.txtEscriptGestartet.Size = new Size(490, 20);
            this.lblSystemTyp.Location = new Point(10, 238);
            this.lblSystemTyp.Size = new Size(155, 20);
            this.lblSystemTyp.Text = "Systemtyp:";
            this.txtSystemTyp.Location = new Point(165, 235);
            this.txtSystemTyp.ReadOnly = true;
            this.txtSystemTyp.Size = new Size(365, 20);
            this.stvSystemTyp.Location = new Point(535, 235);
            this.stvSystemTyp.Size = new Size(120, 20);
            this.lblPowerPolicy.Location = new Point(10, 268);
            this.lblPowerPolicy.Size = new Size(155, 20);
            this.lblPowerPolicy.Text = "Energierichtlinie:";
            this.txtPowerPolicy.Location = new Point(165, 265);
            this.txtPowerPolicy.ReadOnly = true;
            this.txtPowerPolicy.Size = new Size(365, 20);
            this.stvPowerPolicy.Location = new Point(535, 265);
            this.stvPowerPolicy.Size = new Size(120, 20);
            this.lblSCCMPaket.Location = new Point(10, 298);
            this.lblSCCMPaket.Size = new Size(155, 20);
            this.lblSCCMPaket.Text = "SCCM BZ-Paket:";
            this.txtSCCMPaket.Location = new Point(165, 295);
            this.txtSCCMPaket.ReadOnly = true;
            this.txtSCCMPaket.Size = new Size(365, 20);
            this.stvSCCMPaket.Location = new Point(535, 295);
            this.stvSCCMPaket.Size = new Size(120, 20);
            this.Controls.Add(this.lblIstBesprechungszimmer);
            this.Controls.Add(this.txtIstBesprechungszimmer);
            this.Controls.Add(this.grpBesprechungszimmer);
            this.Name = "BesprechungszimmerControl";
            this.Size = new Size(690, 380);
            this.grpBesprechungszimmer.ResumeLayout(false);
            this.grpBesprechungszimmer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lblIstBesprechungszimmer;
        private TextBox txtIstBesprechungszimmer;
        private GroupBox grpBesprechungszimmer;
        private Label lblAC2ClientVersion;
        private TextBox txtAC2ClientVersion;
        private StateViewerControl stvAC2ClientVersion;
        private Label lblShutdownTask;
        private TextBox txtShutdownTask;
        private StateViewerControl stvShutdownTask;
        private Label lblUSBDokukamera;
        private TextBox txtUSBDokukamera;
        private StateViewerControl stvUSBDokukamera;
        private Label lblEscriptStatus;
        private TextBox txtEscriptStatus;
        private StateViewerControl stvEscriptStatus;
        private Label lblEscriptProzessID;
        private TextBox txtEscriptProzessID;
        private Label lblEscriptDienstStatus;
        private TextBox txtEscriptDienstStatus;
        private Label lblEscriptGestartet;
        private TextBox txtEscriptGestartet;
        private Label lblSystemTyp;
        private TextBox txtSystemTyp;
        private StateViewerControl stvSystemTyp;
        private Label lblPowerPolicy;
        private TextBox txtPowerPolicy;
        private StateViewerControl stvPowerPolicy;
        private Label lblSCCMPaket;
        private TextBox txtSCCMPaket;
        private StateViewerControl stvSCCMPaket;
    }
}
