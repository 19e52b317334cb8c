/*
 * Shows a message dialog with an OK button, an optional Cancel button and an optional "do not show
 * again" check box, using a title and button captions chosen by the caller. Each button sets
 * DialogResult before closing. The FormClosing handler copies the check box state into
 * doNotShowAgain, which the caller reads after the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace ValroVo
{
	public class FormMessage : Office2007Form
	{
		public string sTitle;
		public string sMsg;
		public bool doNotShowAgain;
		private System.ComponentModel.IContainer components = null;
		private LabelX labelXMsg;
		private ButtonX buttonXOk;
		private ButtonX buttonXCancel;
		private CheckBoxX checkBoxXDoNotShowAgain;

		public FormMessage(string titleIn, string msgIn, bool showCheck, bool showCancel, string sOKText, string sCancelText)
		{
			InitializeComponent();
			this.Text = titleIn;
			this.labelXMsg.Text = msgIn;
			this.buttonXCancel.Text = sCancelText;
			this.buttonXOk.Text = sOKText;
			if(showCheck)
				this.checkBoxXDoNotShowAgain.Visible = true;
			else
				this.checkBoxXDoNotShowAgain.Visible = false;
			if(showCancel)
				this.buttonXCancel.Visible = true;
			else
				this.buttonXCancel.Visible = false;

			// Initial result of OK, which the Cancel button replaces with Cancel.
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

		private void FormMessage_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close path, including the title-bar close button; doNotShowAgain is
			// only ever set to true here and is never cleared.
			if(this.checkBoxXDoNotShowAgain.Checked)
				doNotShowAgain = true;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessage));
			this.labelXMsg = new DevComponents.DotNetBar.LabelX();
			this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
			this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
			this.checkBoxXDoNotShowAgain = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.SuspendLayout();
			// 
			// labelXMsg
			// 
			this.labelXMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXMsg.Location = new System.Drawing.Point(12, 12);
			this.labelXMsg.Name = "labelXMsg";
			this.labelXMsg.Size = new System.Drawing.Size(453, 181);
			this.labelXMsg.TabIndex = 0;
			this.labelXMsg.Text = "labelXMsg";
			this.labelXMsg.WordWrap = true;
			// 
			// buttonXOk
			// 
			this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonXOk.Location = new System.Drawing.Point(249, 199);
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
			this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonXCancel.Location = new System.Drawing.Point(366, 199);
			this.buttonXCancel.Name = "buttonXCancel";
			this.buttonXCancel.Size = new System.Drawing.Size(101, 31);
			this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonXCancel.TabIndex = 2;
			this.buttonXCancel.Text = "Cancel";
			this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
			// 
			// checkBoxXDoNotShowAgain
			// 
			this.checkBoxXDoNotShowAgain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.checkBoxXDoNotShowAgain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxXDoNotShowAgain.Location = new System.Drawing.Point(10, 206);
			this.checkBoxXDoNotShowAgain.Name = "checkBoxXDoNotShowAgain";
			this.checkBoxXDoNotShowAgain.Size = new System.Drawing.Size(170, 24);
			this.checkBoxXDoNotShowAgain.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.checkBoxXDoNotShowAgain.TabIndex = 3;
			this.checkBoxXDoNotShowAgain.Text = "Do not show again";
			// 
			// FormMessage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(477, 242);
			this.Controls.Add(this.checkBoxXDoNotShowAgain);
			this.Controls.Add(this.buttonXCancel);
			this.Controls.Add(this.buttonXOk);
			this.Controls.Add(this.labelXMsg);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMessage";
			this.Text = "FormMessage";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMessage_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
