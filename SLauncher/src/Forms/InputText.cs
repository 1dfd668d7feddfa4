/*
 * Shows a small modal prompt that asks for one line of text and returns it. InputBox builds the
 * dialog, the constructor resets the shared static Value and Canceled, and the buttons or the
 * close event set them before InputBox reads them. For example, InputBox("Name", "a") returns "b"
 * if the user types b and presses Ok, and returns "a" if the dialog is closed any other way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SLauncher.Forms
{
	public class InputText : Form
	{
		#region DECLARATIONS

		/// <summary>
		/// Shared by every instance, so it holds only the result of the most recent dialog.
		/// </summary>
		public static string Value = "";
		public static bool Canceled = true;
		bool OkClick;

		#endregion

		#region Windows Form Designer

		private IContainer components;
		private TextBox textValue;
		private Label labDesc;
		private Button butOK;
		private Button butCancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InputText));
			this.textValue = new TextBox();
			this.labDesc = new Label();
			this.butOK = new Button();
			this.butCancel = new Button();
			this.SuspendLayout();
			// 
			// textValue
			// 
			this.textValue.Location = new Point(12, 36);
			this.textValue.MaxLength = 0;
			this.textValue.Name = "textValue";
			this.textValue.Size = new Size(326, 21);
			this.textValue.TabIndex = 5;
			// 
			// labDesc
			// 
			this.labDesc.AutoSize = true;
			this.labDesc.Location = new Point(12, 9);
			this.labDesc.Name = "labDesc";
			this.labDesc.Size = new Size(59, 13);
			this.labDesc.TabIndex = 4;
			this.labDesc.Text = "Arguments";
			// 
			// butOK
			// 
			this.butOK.Location = new Point(199, 77);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(73, 23);
			this.butOK.TabIndex = 8;
			this.butOK.Text = "&Ok";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = DialogResult.Cancel;
			this.butCancel.Location = new Point(67, 77);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(73, 23);
			this.butCancel.TabIndex = 7;
			this.butCancel.Text = "&Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// FrmInput
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new Size(350, 112);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.textValue);
			this.Controls.Add(this.labDesc);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmInput";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Rename";
			this.FormClosed += new FormClosedEventHandler(this.InputText_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Static caller

		public static string InputBox(string description, string defaultValue)
		{
			new InputText(description, defaultValue).ShowDialog();

			// Ok leaves Canceled false from the constructor. Any other way of closing sets it true
			// in InputText_FormClosed.
			return (Canceled ? defaultValue : Value);
		}

		#endregion

		public InputText(string description, string defaultValue)
		{
			InitializeComponent();
			this.Text = "sTabLauncher " + FrmLauncher.versionDesc;
			// Reset here because a previous dialog may have left it true.
			Canceled = false;
			Value = defaultValue;
			this.textValue.Text = defaultValue;
			this.labDesc.Text = description;
		}

		#region Form methods

		private void butOK_Click(object sender, EventArgs e)
		{
			Value = this.textValue.Text;
			this.OkClick = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void butCancel_Click (object sender, EventArgs e)
		{
			Canceled = true;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void InputText_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Catches the title-bar close and Escape as well as Cancel. Only an Ok click skips it.
			if (!this.OkClick)
			{
				Canceled = true;
				this.DialogResult = DialogResult.Cancel;
			}
		}

		#endregion
	}
}
