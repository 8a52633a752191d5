using Microsoft.VisualBasic.CompilerServices;
using BackgroundMusicSystem.My.Resources;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using BackgroundMusicSystem.Security;

namespace BackgroundMusicSystem
{
	[DesignerGenerated]
	public class ManageUsers : Form
	{

		internal UltraGrid UltraGridUsers;

		internal UltraGroupBox UltraGroupBox1;

		internal UltraPanel ManageUsers_Fill_Panel;

		internal UltraToolbarsManager UltraToolbarsManager1;

		internal UltraToolbarsDockArea _ManageUsers_Toolbars_Dock_Area_Left;

		internal UltraToolbarsDockArea _ManageUsers_Toolbars_Dock_Area_Right;

		internal UltraToolbarsDockArea _ManageUsers_Toolbars_Dock_Area_Bottom;

		internal UltraToolbarsDockArea _ManageUsers_Toolbars_Dock_Area_Top;

		internal UltraCheckEditor UltraCheckEditor1;

		internal UltraCheckEditor UltraCheckEditor13;

		internal UltraCheckEditor UltraCheckEditor12;

		internal UltraCheckEditor UltraCheckEditor11;

		internal UltraCheckEditor UltraCheckEditor10;

		internal UltraCheckEditor UltraCheckEditor9;

		internal UltraCheckEditor UltraCheckEditor8;

		internal UltraCheckEditor UltraCheckEditor7;

		internal UltraCheckEditor UltraCheckEditor6;

		internal UltraCheckEditor UltraCheckEditor5;

		internal UltraCheckEditor UltraCheckEditor4;

		internal UltraCheckEditor UltraCheckEditor3;

		internal UltraCheckEditor UltraCheckEditor2;

		internal UltraButton UltraButtonChangePassword;

		internal UltraButton UltraButtonSaveUser;

		internal UltraCheckEditor UltraCheckEditor14;

		private IContainer components;

		private User _selectedUser;

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ManageUsers));
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add User");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete User");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add User");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete User");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool1");
			this.UltraGridUsers = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.UltraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.UltraCheckEditor14 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraButtonChangePassword = new Infragistics.Win.Misc.UltraButton();
			this.UltraButtonSaveUser = new Infragistics.Win.Misc.UltraButton();
			this.UltraCheckEditor13 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor12 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor11 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor10 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor9 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor8 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor7 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor6 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor5 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor4 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor3 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.UltraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ManageUsers_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
			this._ManageUsers_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.UltraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ManageUsers_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ManageUsers_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ManageUsers_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((ISupportInitialize)this.UltraGridUsers).BeginInit();
			((ISupportInitialize)this.UltraGroupBox1).BeginInit();
			this.UltraGroupBox1.SuspendLayout();
			((ISupportInitialize)this.UltraCheckEditor14).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor13).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor12).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor11).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor10).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor9).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor8).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor7).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor6).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor5).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor4).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor3).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor2).BeginInit();
			((ISupportInitialize)this.UltraCheckEditor1).BeginInit();
			this.ManageUsers_Fill_Panel.ClientArea.SuspendLayout();
			this.ManageUsers_Fill_Panel.SuspendLayout();
			((ISupportInitialize)this.UltraToolbarsManager1).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.UltraGridUsers, "UltraGridUsers");
			appearance.BackColor = SystemColors.Window;
			appearance.BorderColor = SystemColors.InactiveCaption;
			this.UltraGridUsers.DisplayLayout.Appearance = appearance;
			this.UltraGridUsers.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			ultraGridColumn.Header.VisiblePosition = 0;
			ultraGridColumn.Hidden = true;
			ultraGridColumn1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumn1.Header.VisiblePosition = 1;
			ultraGridBand.Columns.AddRange(new object[] { ultraGridColumn, ultraGridColumn1 });
			this.UltraGridUsers.DisplayLayout.BandsSerializer.Add(ultraGridBand);
			this.UltraGridUsers.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.UltraGridUsers.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance1.BackColor = SystemColors.ActiveBorder;
			appearance1.BackColor2 = SystemColors.ControlDark;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance1.BorderColor = SystemColors.Window;
			this.UltraGridUsers.DisplayLayout.GroupByBox.Appearance = appearance1;
			appearance2.ForeColor = SystemColors.GrayText;
			this.UltraGridUsers.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
			this.UltraGridUsers.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance3.BackColor = SystemColors.ControlLightLight;
			appearance3.BackColor2 = SystemColors.Control;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance3.ForeColor = SystemColors.GrayText;
			this.UltraGridUsers.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
			this.UltraGridUsers.DisplayLayout.MaxColScrollRegions = 1;
			this.UltraGridUsers.DisplayLayout.MaxRowScrollRegions = 1;
			appearance4.BackColor = SystemColors.Window;
			appearance4.ForeColor = SystemColors.ControlText;
			this.UltraGridUsers.DisplayLayout.Override.ActiveCellAppearance = appearance4;
			appearance5.BackColor = SystemColors.Highlight;
			appearance5.ForeColor = SystemColors.HighlightText;
			this.UltraGridUsers.DisplayLayout.Override.ActiveRowAppearance = appearance5;
			this.UltraGridUsers.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.UltraGridUsers.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.UltraGridUsers.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.UltraGridUsers.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.UltraGridUsers.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.UltraGridUsers.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance6.BackColor = SystemColors.Window;
			this.UltraGridUsers.DisplayLayout.Override.CardAreaAppearance = appearance6;
			appearance7.BorderColor = Color.Silver;
			appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.UltraGridUsers.DisplayLayout.Override.CellAppearance = appearance7;
			this.UltraGridUsers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.UltraGridUsers.DisplayLayout.Override.CellPadding = 0;
			appearance8.BackColor = SystemColors.Control;
			appearance8.BackColor2 = SystemColors.ControlDark;
			appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance8.BorderColor = SystemColors.Window;
			this.UltraGridUsers.DisplayLayout.Override.GroupByRowAppearance = appearance8;
			resources.ApplyResources(appearance9, "appearance10");
			this.UltraGridUsers.DisplayLayout.Override.HeaderAppearance = appearance9;
			this.UltraGridUsers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.UltraGridUsers.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance10.BackColor = SystemColors.Window;
			appearance10.BorderColor = Color.Silver;
			this.UltraGridUsers.DisplayLayout.Override.RowAppearance = appearance10;
			this.UltraGridUsers.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
			this.UltraGridUsers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.UltraGridUsers.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.UltraGridUsers.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.UltraGridUsers.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance11.BackColor = SystemColors.ControlLight;
			this.UltraGridUsers.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
			this.UltraGridUsers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.UltraGridUsers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.UltraGridUsers.Name = "UltraGridUsers";
			this.UltraGridUsers.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(UltraGridUsers_AfterSelectChange);
			resources.ApplyResources(this.UltraGroupBox1, "UltraGroupBox1");
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor14);
			this.UltraGroupBox1.Controls.Add(this.UltraButtonChangePassword);
			this.UltraGroupBox1.Controls.Add(this.UltraButtonSaveUser);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor13);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor12);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor11);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor10);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor9);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor8);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor7);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor6);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor5);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor4);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor3);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor2);
			this.UltraGroupBox1.Controls.Add(this.UltraCheckEditor1);
			this.UltraGroupBox1.Name = "UltraGroupBox1";
			resources.ApplyResources(this.UltraCheckEditor14, "UltraCheckEditor14");
			this.UltraCheckEditor14.Name = "UltraCheckEditor14";
			resources.ApplyResources(this.UltraButtonChangePassword, "UltraButtonChangePassword");
			this.UltraButtonChangePassword.Name = "UltraButtonChangePassword";
			this.UltraButtonChangePassword.Click += new EventHandler(UltraButtonChangePassword_Click);
			resources.ApplyResources(this.UltraButtonSaveUser, "UltraButtonSaveUser");
			this.UltraButtonSaveUser.Name = "UltraButtonSaveUser";
			this.UltraButtonSaveUser.Click += new EventHandler(UltraButtonSaveUser_Click);
			resources.ApplyResources(this.UltraCheckEditor13, "UltraCheckEditor13");
			this.UltraCheckEditor13.Name = "UltraCheckEditor13";
			resources.ApplyResources(this.UltraCheckEditor12, "UltraCheckEditor12");
			this.UltraCheckEditor12.Name = "UltraCheckEditor12";
			resources.ApplyResources(this.UltraCheckEditor11, "UltraCheckEditor11");
			this.UltraCheckEditor11.Name = "UltraCheckEditor11";
			resources.ApplyResources(this.UltraCheckEditor10, "UltraCheckEditor10");
			this.UltraCheckEditor10.Name = "UltraCheckEditor10";
			resources.ApplyResources(this.UltraCheckEditor9, "UltraCheckEditor9");
			this.UltraCheckEditor9.Name = "UltraCheckEditor9";
			resources.ApplyResources(this.UltraCheckEditor8, "UltraCheckEditor8");
			this.UltraCheckEditor8.Name = "UltraCheckEditor8";
			resources.ApplyResources(this.UltraCheckEditor7, "UltraCheckEditor7");
			this.UltraCheckEditor7.Name = "UltraCheckEditor7";
			resources.ApplyResources(this.UltraCheckEditor6, "UltraCheckEditor6");
			this.UltraCheckEditor6.Name = "UltraCheckEditor6";
			resources.ApplyResources(this.UltraCheckEditor5, "UltraCheckEditor5");
			this.UltraCheckEditor5.Name = "UltraCheckEditor5";
			resources.ApplyResources(this.UltraCheckEditor4, "UltraCheckEditor4");
			this.UltraCheckEditor4.Name = "UltraCheckEditor4";
			resources.ApplyResources(this.UltraCheckEditor3, "UltraCheckEditor3");
			this.UltraCheckEditor3.Name = "UltraCheckEditor3";
			resources.ApplyResources(this.UltraCheckEditor2, "UltraCheckEditor2");
			this.UltraCheckEditor2.Name = "UltraCheckEditor2";
			resources.ApplyResources(this.UltraCheckEditor1, "UltraCheckEditor1");
			this.UltraCheckEditor1.Name = "UltraCheckEditor1";
			this.ManageUsers_Fill_Panel.ClientArea.Controls.Add(this.UltraGroupBox1);
			this.ManageUsers_Fill_Panel.ClientArea.Controls.Add(this.UltraGridUsers);
			this.ManageUsers_Fill_Panel.Cursor = Cursors.Default;
			resources.ApplyResources(this.ManageUsers_Fill_Panel, "ManageUsers_Fill_Panel");
			this.ManageUsers_Fill_Panel.Name = "ManageUsers_Fill_Panel";
			this._ManageUsers_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
			this._ManageUsers_Toolbars_Dock_Area_Left.BackColor = SystemColors.Control;
			this._ManageUsers_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ManageUsers_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
			resources.ApplyResources(this._ManageUsers_Toolbars_Dock_Area_Left, "_ManageUsers_Toolbars_Dock_Area_Left");
			this._ManageUsers_Toolbars_Dock_Area_Left.Name = "_ManageUsers_Toolbars_Dock_Area_Left";
			this._ManageUsers_Toolbars_Dock_Area_Left.ToolbarsManager = this.UltraToolbarsManager1;
			this.UltraToolbarsManager1.DesignerFlags = 1;
			this.UltraToolbarsManager1.DockWithinContainer = this;
			this.UltraToolbarsManager1.DockWithinContainerBaseType = typeof(Form);
			this.UltraToolbarsManager1.MiniToolbar.AutoShow = Infragistics.Win.UltraWinToolbars.MiniToolbarAutoShow.Never;
			ultraToolbar.DockedColumn = 0;
			ultraToolbar.DockedRow = 0;
			ultraToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { buttonTool, buttonTool1 });
			resources.ApplyResources(ultraToolbar, "ultraToolbar1");
			this.UltraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { ultraToolbar });
			appearance12.Image = Resources.Add32;
			buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
			resources.ApplyResources(buttonTool2.SharedPropsInternal, "ButtonTool8.SharedPropsInternal");
			buttonTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool2.ForceApplyResources = "SharedPropsInternal";
			appearance13.Image = Resources.Delete32;
			buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
			resources.ApplyResources(buttonTool3.SharedPropsInternal, "ButtonTool9.SharedPropsInternal");
			buttonTool3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool3.ForceApplyResources = "SharedPropsInternal";
			resources.ApplyResources(controlContainerTool.SharedPropsInternal, "ControlContainerTool2.SharedPropsInternal");
			controlContainerTool.ForceApplyResources = "SharedPropsInternal";
			this.UltraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { buttonTool2, buttonTool3, controlContainerTool });
			this.UltraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(UltraToolbarsManager1_ToolClick);
			this._ManageUsers_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
			this._ManageUsers_Toolbars_Dock_Area_Right.BackColor = SystemColors.Control;
			this._ManageUsers_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ManageUsers_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
			resources.ApplyResources(this._ManageUsers_Toolbars_Dock_Area_Right, "_ManageUsers_Toolbars_Dock_Area_Right");
			this._ManageUsers_Toolbars_Dock_Area_Right.Name = "_ManageUsers_Toolbars_Dock_Area_Right";
			this._ManageUsers_Toolbars_Dock_Area_Right.ToolbarsManager = this.UltraToolbarsManager1;
			this._ManageUsers_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
			this._ManageUsers_Toolbars_Dock_Area_Top.BackColor = SystemColors.Control;
			this._ManageUsers_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ManageUsers_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
			resources.ApplyResources(this._ManageUsers_Toolbars_Dock_Area_Top, "_ManageUsers_Toolbars_Dock_Area_Top");
			this._ManageUsers_Toolbars_Dock_Area_Top.Name = "_ManageUsers_Toolbars_Dock_Area_Top";
			this._ManageUsers_Toolbars_Dock_Area_Top.ToolbarsManager = this.UltraToolbarsManager1;
			this._ManageUsers_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
			this._ManageUsers_Toolbars_Dock_Area_Bottom.BackColor = SystemColors.Control;
			this._ManageUsers_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ManageUsers_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
			resources.ApplyResources(this._ManageUsers_Toolbars_Dock_Area_Bottom, "_ManageUsers_Toolbars_Dock_Area_Bottom");
			this._ManageUsers_Toolbars_Dock_Area_Bottom.Name = "_ManageUsers_Toolbars_Dock_Area_Bottom";
			this._ManageUsers_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.UltraToolbarsManager1;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.ManageUsers_Fill_Panel);
			base.Controls.Add(this._ManageUsers_Toolbars_Dock_Area_Left);
			base.Controls.Add(this._ManageUsers_Toolbars_Dock_Area_Right);
			base.Controls.Add(this._ManageUsers_Toolbars_Dock_Area_Bottom);
			base.Controls.Add(this._ManageUsers_Toolbars_Dock_Area_Top);
			base.Name = "ManageUsers";
			base.Load += new EventHandler(ManageUsers_Load);
			((ISupportInitialize)this.UltraGridUsers).EndInit();
			((ISupportInitialize)this.UltraGroupBox1).EndInit();
			this.UltraGroupBox1.ResumeLayout(false);
			((ISupportInitialize)this.UltraCheckEditor14).EndInit();
			((ISupportInitialize)this.UltraCheckEditor13).EndInit();
			((ISupportInitialize)this.UltraCheckEditor12).EndInit();
			((ISupportInitialize)this.UltraCheckEditor11).EndInit();
			((ISupportInitialize)this.UltraCheckEditor10).EndInit();
			((ISupportInitialize)this.UltraCheckEditor9).EndInit();
			((ISupportInitialize)this.UltraCheckEditor8).EndInit();
			((ISupportInitialize)this.UltraCheckEditor7).EndInit();
			((ISupportInitialize)this.UltraCheckEditor6).EndInit();
			((ISupportInitialize)this.UltraCheckEditor5).EndInit();
			((ISupportInitialize)this.UltraCheckEditor4).EndInit();
			((ISupportInitialize)this.UltraCheckEditor3).EndInit();
			((ISupportInitialize)this.UltraCheckEditor2).EndInit();
			((ISupportInitialize)this.UltraCheckEditor1).EndInit();
			this.ManageUsers_Fill_Panel.ClientArea.ResumeLayout(false);
			this.ManageUsers_Fill_Panel.ResumeLayout(false);
			((ISupportInitialize)this.UltraToolbarsManager1).EndInit();
			base.ResumeLayout(false);
		}

		public ManageUsers()
		{
			InitializeComponent();
		}

		public void ManageUsers_Load(object sender, EventArgs e)
		{
			LoadUserList();
		}

		private void LoadUserList()
		{
			using (System.Data.Common.DbConnection connection = Database.DatabaseConnection.GetConnection())
			{
				if (Database.DatabaseConnection.OpenConnection(connection))
				{
					System.Data.Common.DbProviderFactory dbProviderFactory = Database.DatabaseConnection.GetFactory();
					using (System.Data.Common.DbCommand command = connection.CreateCommand())
					{
						command.CommandText = "SELECT ID, Name FROM UserAccounts";
						command.CommandType = CommandType.Text;
						try
						{
							using (System.Data.Common.DbDataAdapter adapter = dbProviderFactory.CreateDataAdapter())
							{
								adapter.SelectCommand = command;
								DataSet dataSet = new DataSet();
								if (adapter is object)
								{
									adapter.Fill(dataSet);
								}
								UltraGridUsers.DataSource = dataSet.Tables[0];
								if (_selectedUser is null && UltraGridUsers.Rows.Count > 0)
								{
									UltraGridUsers.ActiveRow = UltraGridUsers.Rows[0];
									UltraGridUsers.Selected.Rows.Add(UltraGridUsers.Rows[0]);
								}
							}
						}
						catch (Exception)
						{
							// Ignore errors
						}
					}
				}
			}
		}

		public void UltraGridUsers_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			if (e.Type == typeof(Infragistics.Win.UltraWinGrid.UltraGridRow) && UltraGridUsers.Selected.Rows.Count != 0)
			{
				User oUser = Security.LoadUser.GetUser(Convert.ToString(UltraGridUsers.ActiveRow.Cells["Name"].Value));
				_selectedUser = oUser;
				UltraGroupBox1.Text = "User: " + _selectedUser.Name;
				UltraCheckEditor1.Checked = oUser.CheckPermission(1);
				UltraCheckEditor2.Checked = oUser.CheckPermission(2);
				UltraCheckEditor3.Checked = oUser.CheckPermission(3);
				UltraCheckEditor4.Checked = oUser.CheckPermission(4);
				UltraCheckEditor5.Checked = oUser.CheckPermission(5);
				UltraCheckEditor6.Checked = oUser.CheckPermission(6);
				UltraCheckEditor7.Checked = oUser.CheckPermission(7);
				UltraCheckEditor8.Checked = oUser.CheckPermission(8);
				UltraCheckEditor9.Checked = oUser.CheckPermission(9);
				UltraCheckEditor10.Checked = oUser.CheckPermission(10);
				UltraCheckEditor11.Checked = oUser.CheckPermission(11);
				UltraCheckEditor12.Checked = oUser.CheckPermission(12);
				UltraCheckEditor13.Checked = oUser.CheckPermission(13);
				UltraCheckEditor14.Checked = oUser.CheckPermission(14);
				UltraGroupBox1.Enabled = true;
			}
		}

		public void UltraButtonSaveUser_Click(object sender, EventArgs e)
		{
			if (_selectedUser is object)
			{
				_selectedUser.SetPermission(1, UltraCheckEditor1.Checked);
				_selectedUser.SetPermission(2, UltraCheckEditor2.Checked);
				_selectedUser.SetPermission(3, UltraCheckEditor3.Checked);
				_selectedUser.SetPermission(4, UltraCheckEditor4.Checked);
				_selectedUser.SetPermission(5, UltraCheckEditor5.Checked);
				_selectedUser.SetPermission(6, UltraCheckEditor6.Checked);
				_selectedUser.SetPermission(7, UltraCheckEditor7.Checked);
				_selectedUser.SetPermission(8, UltraCheckEditor8.Checked);
				_selectedUser.SetPermission(9, UltraCheckEditor9.Checked);
				_selectedUser.SetPermission(10, UltraCheckEditor10.Checked);
				_selectedUser.SetPermission(11, UltraCheckEditor11.Checked);
				_selectedUser.SetPermission(12, UltraCheckEditor12.Checked);
				_selectedUser.SetPermission(13, UltraCheckEditor13.Checked);
				_selectedUser.SetPermission(14, UltraCheckEditor14.Checked);
				Security.SaveUser.Save(_selectedUser);
				LoadUserList();
			}
		}

		public void UltraButtonChangePassword_Click(object sender, EventArgs e)
		{
			if (_selectedUser is object)
			{
				var changePasswordDialog = new ChangePassword();
				changePasswordDialog.ShowDialog(this);
				if (changePasswordDialog.DialogResult == DialogResult.OK)
				{
					_selectedUser.SetPassword(changePasswordDialog.Password);
				}
			}
		}

		public void UltraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Add User":
				{
					var dlgAddUser = new NewUser();
					dlgAddUser.ShowDialog(this);
					if (dlgAddUser.DialogResult == DialogResult.OK)
					{
						var newUser = new User {
							Id = 0,
							Name = dlgAddUser.Username
						};
						newUser.SetPassword(string.Empty);
						_selectedUser = newUser;
						Security.SaveUser.Save(_selectedUser);
						LoadUserList();
					}

					break;
				}

				case "Delete User":
				{
					if (UltraGridUsers.ActiveRow is null)
					{
						break;
					}
					var oUser = Security.LoadUser.GetUser(Convert.ToString(UltraGridUsers.ActiveRow.Cells["Name"].Value));
					if (oUser.Name != "Admin" && oUser.Name != "Default")
					{
						Security.DeleteUser.Delete(oUser);
						LoadUserList();
						break;
					}

					MessageBox.Show(string.Format("You cannot delete the '{0}' user account", oUser.Name), "Unable to delete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					break;
				}
			}
		}
	}
}
