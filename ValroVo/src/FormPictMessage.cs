/*
 * Shows a dialog with a title, a message, a fixed picture from the form's resources, an OK button,
 * and an optional Cancel button and "Do not show again" box, all set up by the constructor. Each
 * button sets DialogResult and closes the form. The FormClosing handler then copies the checkbox
 * into doNotShowAgain, so the caller can read the choice after the dialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValroVo.Properties;
using DevComponents.DotNetBar;

namespace ValroVo
{
    public class FormPictMessage : Office2007Form {
        public string sTitle;
        public string sMsg;
        public bool doNotShowAgain;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelXMsg;
        private DevComponents.DotNetBar.ButtonX buttonXOk;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDoNotShowAgain;
        private DevComponents.DotNetBar.PanelEx panelExImage;
        private DevComponents.DotNetBar.LabelX labelX1;

        /// <summary>
        /// The title goes to both the window caption and the heading label; the button texts
        /// replace the designer defaults.
        /// </summary>
        public FormPictMessage(string titleIn, string msgIn, bool showCheck, bool showCancel, string sOKText, string sCancelText)
        {
            this.InitializeComponent();
            this.Text = titleIn;
            this.labelX1.Text = titleIn;
            this.labelXMsg.Text = msgIn;
            this.buttonXCancel.Text = sCancelText;
            this.buttonXOk.Text = sOKText;

            if (showCheck)
            {
                this.checkBoxXDoNotShowAgain.Visible = true;
            }
            else
            {
                this.checkBoxXDoNotShowAgain.Visible = false;
            }

            if(showCancel)
            {
                this.buttonXCancel.Visible = true;
            }
            else
            {
                this.buttonXCancel.Visible = false;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void buttonXOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// This runs on every way of closing, the title bar included, so a checked box is kept even
        /// on Cancel; the field is only ever set to true, so a reused instance keeps it.
        /// </summary>
        private void FormPictMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.checkBoxXDoNotShowAgain.Checked)
            {
                this.doNotShowAgain = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the picture panel above the message, with the buttons and checkbox along the
        /// bottom, loads the picture and icon from the form's resources, and wires the click and
        /// closing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPictMessage));
            this.labelXMsg = new DevComponents.DotNetBar.LabelX();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxXDoNotShowAgain = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelExImage = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // labelXMsg
            // 
            this.labelXMsg.BackgroundStyle.Class = "";
            this.labelXMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMsg.Location = new System.Drawing.Point(12, 292);
            this.labelXMsg.Name = "labelXMsg";
            this.labelXMsg.Size = new System.Drawing.Size(607, 67);
            this.labelXMsg.TabIndex = 0;
            this.labelXMsg.Text = "labelXMsg";
            this.labelXMsg.WordWrap = true;
            // 
            // buttonXOk
            // 
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.CallBasePaintBackground = true;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOk.Location = new System.Drawing.Point(242, 359);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(101, 31);
            this.buttonXOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXOk.TabIndex = 1;
            this.buttonXOk.Text = "Ok";
            this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.CallBasePaintBackground = true;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXCancel.Location = new System.Drawing.Point(359, 359);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(101, 31);
            this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCancel.TabIndex = 2;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // checkBoxXDoNotShowAgain
            // 
            this.checkBoxXDoNotShowAgain.BackgroundStyle.Class = "";
            this.checkBoxXDoNotShowAgain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDoNotShowAgain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxXDoNotShowAgain.Location = new System.Drawing.Point(3, 366);
            this.checkBoxXDoNotShowAgain.Name = "checkBoxXDoNotShowAgain";
            this.checkBoxXDoNotShowAgain.Size = new System.Drawing.Size(170, 24);
            this.checkBoxXDoNotShowAgain.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDoNotShowAgain.TabIndex = 3;
            this.checkBoxXDoNotShowAgain.Text = "Do not show again";
            // 
            // panelExImage
            // 
            this.panelExImage.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExImage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExImage.Location = new System.Drawing.Point(110, 36);
            this.panelExImage.Name = "panelExImage";
            this.panelExImage.Size = new System.Drawing.Size(432, 250);
            this.panelExImage.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExImage.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExImage.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExImage.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExImage.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExImage.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExImage.Style.BackgroundImage")));
            this.panelExImage.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelExImage.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExImage.Style.BorderWidth = 0;
            this.panelExImage.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExImage.Style.GradientAngle = 90;
            this.panelExImage.TabIndex = 40;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.Location = new System.Drawing.Point(7, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(607, 27);
            this.labelX1.TabIndex = 41;
            this.labelX1.Text = "labelX1";
            this.labelX1.WordWrap = true;
            // 
            // FormPictMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(653, 402);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.panelExImage);
            this.Controls.Add(this.checkBoxXDoNotShowAgain);
            this.Controls.Add(this.buttonXCancel);
            this.Controls.Add(this.buttonXOk);
            this.Controls.Add(this.labelXMsg);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPictMessage";
            this.Text = "FormMessage";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPictMessage_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
