/*
 * A device picker dialog that searches devices through the device service and hands back the rows
 * the user selects. The constructor sets captions and search options, including up to 20
 * user-defined fields, and hooks layout restore on Load and layout save on FormClosing. Any change
 * to the search text, search field, page size or page number reruns UpdateDataSource. That method
 * waits for at least three characters after trimming, then recounts the matches, rebuilds the page
 * list and loads one page into the grid. Ok appends the selected grid rows to SelectedDevices and
 * sets DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;

using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Winforms.Core.Helpers;

namespace ImportExport
{
	public partial class DeviceSelectorFrm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// User-defined device captions filled by LoadSearchItems. UpdateDataSource looks up search
		/// options past the four fixed ones here by their CustomDescription, so this list must stay
		/// loaded while the form is open.
		/// </summary>
		List<UserDefinedCaptions> captions = null;

		/// <summary>
		/// LoadSearchItems runs inside InitializeCaptions and resolves the captions service, so
		/// that service must be resolvable whenever the form is constructed.
		/// </summary>
		public DeviceSelectorFrm()
		{
			InitializeComponent();
			InitializeCaptions();
			GridViewHelper.SetDefaultSettings(new DevExpress.XtraGrid.Views.Grid.GridView[] { gvDevices }, new DevExpress.XtraGrid.GridControl[] { gcDevices });

			Load += AddExportScheduleFrm_Load;
			FormClosing += AddExportScheduleFrm_FormClosing;
		}

		#region Initialization
		void InitializeCaptions()
		{
			this.colAccountNo.Caption = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_AccountNo;
			this.colAddressComments.Caption = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_AddComments;
			this.colCity.Caption = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_City;
			this.colClientId.Caption = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_ClientId;
			this.colComments.Caption = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Comments;
			this.colDescription.Caption = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Description;
			this.colDeviceId.Caption = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_DeviceId;
			// Reuses the DeviceId caption with a "2" suffix rather than a resource of its own.
			this.colDeviceId2.Caption = Language.Caption_DeviceId + "2";
			this.colDeviceTypeDescription.Caption = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_DeviceType;

			this.lblSearch.Text = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Search;
			this.lblBy.Text = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_By;
			this.btnCancel.Text = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_Cancel;
			this.btnOk.Text = global::Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Caption_OK;
			LoadSearchItems();
			
		}

		void LoadSearchItems()
		{
			// Replaces the designer's two items. The four fixed entries must keep indices 0 to 3,
			// because UpdateDataSource maps those indices to Device properties and treats any
			// higher index as a user-defined field.
			this.cmbSearchBy.Properties.Items.Clear();
			this.cmbSearchBy.Properties.Items.AddRange(new string[] { 
				"Device Id",
				"Description",
				"Serial No",
				"Device Type"
			});

			captions = IoCFactory.Resolve<IUserDefinedCaptionsService>().GetDeviceUDFCaptions();
			int count = 0;

			foreach (UserDefinedCaptions captionItem in captions)
			{
				// At most 20 user-defined captions are offered; with 25 captions, only the first
				// 20 become options, at indices 4 to 23.
				if (count >= 20) 
					break;

				cmbSearchBy.Properties.Items.Add(captionItem.CustomDescription);
				count++;
			}
		}
		#endregion


		void AddExportScheduleFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Any exception while writing the layout is swallowed, so a failed save never
				// blocks closing.
				this.gvDevices.SaveLayoutToXml(string.Format("{0}\\Layouts\\{1}", PSCache.ApplicationPath, "DeviceSelector.xml"));
			}
			catch
			{
			}
		}

		void AddExportScheduleFrm_Load(object sender, EventArgs e)
		{
			try
			{
				// Restores the layout saved on close. If the file is missing or unreadable, the
				// exception is ignored and the designer column layout stays.
				this.gvDevices.RestoreLayoutFromXml(string.Format("{0}\\Layouts\\{1}", PSCache.ApplicationPath, "DeviceSelector.xml"));
			}
			catch
			{
			}
		}
		
		#region Events
		/// <summary>
		/// Filled by btnOk_Click; read it after the dialog returns OK.
		/// </summary>
		public List<Device> SelectedDevices{ get; set;}

		void textEdit1_TextChanged(object sender, EventArgs e)
		{
			UpdateDataSource();
		}

		void UpdateDataSource()
		{
			// Shorter search text leaves both the grid and the page list as they were.
			if (this.teSearchString.Text.Trim().Length > 2)
			{
				string fieldName = string.Empty;

				if (cmbSearchBy.SelectedIndex == 0)
				{
					fieldName = ReflectionHelper.GetPropertyName<string>(() => new Device().DeviceId);
				}
				else if (cmbSearchBy.SelectedIndex == 1)
				{
					fieldName = ReflectionHelper.GetPropertyName<string>(() => new Device().Description);
				}
				else if (cmbSearchBy.SelectedIndex == 2)
				{
					fieldName = ReflectionHelper.GetPropertyName<string>(() => new Device().SerialNo);
				}
				else if (cmbSearchBy.SelectedIndex == 3)
				{
					fieldName = ReflectionHelper.GetPropertyName<string>(() => new Device().DeviceTypeDescription);
				}
				else
				{
					// The caption is matched by display text, and the first match wins. Its
					// ClientField is rebuilt as its first 12 characters plus the integer value of
					// the rest, so a suffix of "07" becomes "7".
					string userField = captions.Find(x => x.CustomDescription == this.cmbSearchBy.Text).ClientField;
					userField = string.Format("{0}{1}", userField.Remove(12), Convert.ToInt32(userField.Substring(12)));	
					fieldName = userField;	
				}

				// The current page is read before cmbPage's items are cleared and rebuilt below.
				int page = Convert.ToInt32(this.cmbPage.Text);
				int recCount = IoCFactory.Resolve<IDeviceService>().GetDeviceCountByField(fieldName, this.teSearchString.Text.Trim());
				this.cmbPage.Properties.Items.Clear();
				int iPerPage = Convert.ToInt32(this.cmbItems.Text);
				if (recCount == 0)
				{
					this.cmbPage.Properties.Items.Add("1");
					this.cmbPage.SelectedIndex = 0;
				}
				else
				{
					// For example, 120 matches at 50 per page give ceiling(2.4) = 3 pages,
					// numbered 1 to 3.
					int pageCount = Convert.ToInt32(Math.Ceiling(((float)recCount / iPerPage)));
					for (int i = 0; i < pageCount; i++)
					{
						// Pages are added as ints, so assigning SelectedItem = page matches by
						// value. A page beyond the new count, such as page 4 of 3, falls back to
						// page 1.
						this.cmbPage.Properties.Items.Add(i + 1);
					}
					if (page > pageCount)
					{
						this.cmbPage.SelectedIndex = 0;
						page = 1;
					}
					else this.cmbPage.SelectedItem = page;
				}
				// Loads only the chosen page of iPerPage rows; fieldName is passed as both of the
				// first two arguments.
				this.gcDevices.DataSource = IoCFactory.Resolve<IDeviceService>().GetDeviceByField(fieldName, fieldName, this.teSearchString.Text.Trim(), page, iPerPage);
			}
		}

		private void cmbSearchBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDataSource();
		}

		void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		void btnOk_Click(object sender, EventArgs e)
		{
			// Selected rows are appended, so a list the caller assigned beforehand keeps its
			// existing items.
			if (SelectedDevices == null)
				SelectedDevices = new List<Device>();

			foreach (int rowHandle in this.gvDevices.GetSelectedRows())
			{
				SelectedDevices.Add(this.gvDevices.GetRow(rowHandle) as Device);
			}

			this.DialogResult = DialogResult.OK;
		}
		#endregion

		private void cmbItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDataSource();
		}

		private void cmbPage_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDataSource();
		}
	}
}
