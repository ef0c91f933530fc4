namespace UserControls
{
  using System;
  using System.Windows.Controls;

  /// <summary>
  /// A NewDeleteRename bar joined to a combo box of names. New is raised before the new name is
  /// selected, so a host can add the matching item before SelectionChanged indexes it.
  /// </summary>
  public partial class NewDeleteRenameCombo : UserControl
  {
    public event NewNameDelegate New;

    public event Action<int> Delete;

    public event Action<int, string> Rename;

    public event Action<int> SelectionChanged;

    public NewDeleteRenameCombo()
    {
      this.InitializeComponent();
      this.newDeleteRename.New += this.newDeleteRename_New;
      this.newDeleteRename.Delete += this.newDeleteRename_Delete;
      this.newDeleteRename.Rename += this.newDeleteRename_Rename;
    }

    public int SelectedIndex
    {
      get { return this.comboBox.SelectedIndex; }
    }

    public void SetComboItems(string[] names)
    {
      this.comboBox.Items.Clear();
      foreach (var name in names)
        this.comboBox.Items.Add(name);
    }

    private void newDeleteRename_New(string name)
    {
      if (this.New != null)
        this.New(name);
      this.comboBox.Items.Add(name);
      this.comboBox.SelectedIndex = this.comboBox.Items.Count - 1;
    }

    /// <summary>
    /// Removes the selected name, then selects the first one left, as the host shows it.
    /// </summary>
    private void newDeleteRename_Delete()
    {
      var index = this.SelectedIndex;
      if (index < 0)
        return;
      if (this.Delete != null)
        this.Delete(index);
      this.comboBox.Items.RemoveAt(index);
      if (this.comboBox.Items.Count > 0)
        this.comboBox.SelectedIndex = 0;
    }

    private void newDeleteRename_Rename(string name)
    {
      var index = this.SelectedIndex;
      if (index < 0)
        return;
      if (this.Rename != null)
        this.Rename(index, name);
      this.comboBox.Items[index] = name;
      this.comboBox.SelectedIndex = index;
    }

    private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.SelectionChanged != null)
        this.SelectionChanged(this.SelectedIndex);
    }
  }
}
