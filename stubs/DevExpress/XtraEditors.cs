// Stands in for the DevExpress WinForms suite (not served): the editors of DevExpress.XtraEditors (and its
// .Controls, .Repository and .Mask names) that the ImportExport window calls, each built on the nearest
// System.Windows.Forms control; Properties hands its settings on to that control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// XtraForm adds nothing to Form here; DevExpress paints its form with the current skin.
    /// </summary>
    public class XtraForm : Form { }

    public enum LabelAutoSizeMode { Default, Vertical }

    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;

        public LabelControl() { AutoSize = true; }

        /// <summary>Vertical keeps the designer width and wraps the text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.Vertical; }
        }
    }

    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight }

    public class SimpleButton : Button
    {
        ImageLocation imageLocation;

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft
                    : value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            }
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit(this); }

        public RepositoryItemTextEdit Properties { get; }

        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        /// <summary>A RegEx mask refuses a key press that would leave text not matching it.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // This stub checks only typed characters against a RegEx mask. Pasting sends a control
            // character and Delete raises no key press, so neither is checked, and MaskType has no
            // Numeric or DateTime kind. DevExpress's mask governs every edit.
            MaskProperties mask = Properties.Mask;
            if (mask.MaskType == MaskType.RegEx && !char.IsControl(e.KeyChar)
                && !RegExMask.Accepts(mask.EditMask, Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString())))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Properties.Appearance.Options.UseBackColor) BackColor = Properties.Appearance.BackColor;
        }
    }

    /// <summary>
    /// EditValue is the value held; SelectedIndex is its place in Properties.Items (-1 when it is not an item); SelectedIndexChanged is raised when the value changes, not when the items do; EditValue is current when SelectedValueChanged or SelectedIndexChanged is raised.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        object editValue, raised;
        bool syncing;

        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }

        public RepositoryItemComboBox Properties { get; }
        /// <summary>
        /// MenuManager is only stored by the combo, check and date editors; DevExpress uses it to
        /// build their context menus.
        /// </summary>
        public BarManager MenuManager { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; Sync(); }
        }

        public new int SelectedIndex
        {
            get { return editValue == null ? -1 : Items.IndexOf(editValue); }
            set { EditValue = value >= 0 && value < Items.Count ? Items[value] : null; }
        }

        public new object SelectedItem
        {
            get { int i = SelectedIndex; return i >= 0 ? Items[i] : null; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return editValue != null ? Convert.ToString(editValue) : base.Text; }
        }

        void Sync()
        {
            syncing = true;
            int i = SelectedIndex;
            if (base.SelectedIndex != i) base.SelectedIndex = i;
            if (i < 0 && DropDownStyle != ComboBoxStyle.DropDownList) base.Text = Convert.ToString(editValue);
            syncing = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (base.SelectedIndex >= 0) editValue = base.SelectedItem;
            if (!Equals(raised, editValue)) { raised = editValue; base.OnSelectedIndexChanged(e); }
        }

        // Mono raises SelectedValueChanged before SelectedIndexChanged: EditValue is current for both.
        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (base.SelectedIndex >= 0) editValue = base.SelectedItem;
            base.OnSelectedValueChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!syncing && DropDownStyle != ComboBoxStyle.DropDownList && base.SelectedIndex < 0) editValue = base.Text;
            base.OnTextChanged(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Sync();
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }

        public RepositoryItemCheckEdit Properties { get; }
        public BarManager MenuManager { get; set; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool b && b; }
        }
    }

    /// <summary>MinValue and MaxValue both 0 mean no limits; without IsFloatValue values are rounded.</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit() { Properties = new RepositoryItemSpinEdit(this); ApplyLimits(); }

        public RepositoryItemSpinEdit Properties { get; }

        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, Properties.IsFloatValue ? value : Math.Round(value))); }
        }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value ?? 0m); }
        }

        internal void ApplyLimits()
        {
            bool none = Properties.MinValue == 0 && Properties.MaxValue == 0;
            Maximum = decimal.MaxValue;
            Minimum = none ? decimal.MinValue : Properties.MinValue;
            Maximum = none ? decimal.MaxValue : Math.Max(Properties.MinValue, Properties.MaxValue);
        }
    }

    /// <summary>EditValue holds the date (null until one is set or picked); DateTime reads it as a DateTime.</summary>
    public class DateEdit : DateTimePicker
    {
        object editValue;
        bool setting;

        public DateEdit() { Properties = new RepositoryItemDateEdit(); }

        public RepositoryItemDateEdit Properties { get; }
        public BarManager MenuManager { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                if (!(value is DateTime d)) return;
                setting = true;
                Value = d < MinDate ? MinDate : d > MaxDate ? MaxDate : d;
                setting = false;
            }
        }

        public DateTime DateTime
        {
            get { return editValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (!setting) editValue = Value;
            base.OnValueChanged(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            string f = Properties.DisplayFormat.FormatString;
            if (string.IsNullOrEmpty(f)) return;
            Format = DateTimePickerFormat.Custom;
            CustomFormat = f.Length == 1 ? CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns(f[0])[0] : f;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// These enums hold only the members the callers use; DevExpress has more, for example
    /// BorderStyles.NoBorder and TextEditStyles.HideTextEditor.
    /// </summary>
    public enum ButtonPredefines { Default, Combo }
    public enum TextEditStyles { Standard, DisableTextEditor }
    public enum BorderStyles { Default, Style3D }

    /// <summary>The editors' own buttons (drop-down, spin) come from the base controls; this only keeps the kind.</summary>
    public class EditorButton
    {
        readonly ButtonPredefines kind;
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { this.kind = kind; }
    }

    /// <summary>One value of an image combo and the text shown for it.</summary>
    public class ImageComboBoxItem
    {
        internal readonly string Description;
        internal readonly object Value;

        /// <summary>
        /// imageIndex is ignored in this stub; DevExpress keeps it as the item's ImageIndex to show
        /// its picture.
        /// </summary>
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        readonly TextBoxBase owner;
        int maxLength;
        bool readOnly;

        public RepositoryItemTextEdit() { }
        internal RepositoryItemTextEdit(TextBoxBase owner) { this.owner = owner; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public MaskProperties Mask { get; } = new MaskProperties();

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; if (owner != null) owner.MaxLength = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; if (owner != null) owner.ReadOnly = value; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        readonly ComboBox owner;
        int dropDownRows = 7;
        TextEditStyles textEditStyle;

        internal RepositoryItemComboBox(ComboBox owner) { this.owner = owner; }

        public ComboBox.ObjectCollection Items { get { return owner.Items; } }
        /// <summary>
        /// ImmediatePopup is only stored here; in DevExpress it opens the drop-down as soon as the
        /// user starts typing.
        /// </summary>
        public bool ImmediatePopup { get; set; }

        public int DropDownRows
        {
            get { return dropDownRows; }
            set { dropDownRows = value; owner.MaxDropDownItems = Math.Max(1, Math.Min(100, value)); }
        }

        /// <summary>DisableTextEditor makes the combo a pick list.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; owner.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        /// <summary>
        /// AutoHeight is only stored here; DevExpress fits the editor's height to its content by
        /// it.
        /// </summary>
        public bool AutoHeight { get; set; } = true;
        public List<ImageComboBoxItem> Items { get; } = new List<ImageComboBoxItem>();

        internal string GetDescription(object value)
        {
            ImageComboBoxItem item = Items.Find(i => Equals(i.Value, value));
            return item != null ? item.Description : Convert.ToString(value);
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        readonly SpinEdit owner;
        decimal minValue, maxValue;

        internal RepositoryItemSpinEdit(SpinEdit owner) { this.owner = owner; }

        public bool IsFloatValue { get; set; } = true;

        public decimal Increment
        {
            get { return owner.Increment; }
            set { owner.Increment = value; }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; owner.ApplyLimits(); }
        }

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; owner.ApplyLimits(); }
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// AllowNullInput and EditFormat are only stored, and DateEdit reads DisplayFormat once,
        /// when the control is created, so a later change does not show. In DevExpress these
        /// settings govern clearing the date and the format while editing.
        /// </summary>
        public DefaultBoolean AllowNullInput { get; set; }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        readonly CheckBox owner;
        HorzAlignment glyphAlignment;

        internal RepositoryItemCheckEdit(CheckBox owner) { this.owner = owner; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        /// <summary>Far puts the check box after the caption.</summary>
        public HorzAlignment GlyphAlignment
        {
            get { return glyphAlignment; }
            set { glyphAlignment = value; owner.CheckAlign = value == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        }
    }
}
