/*
 * Shows New, Delete and Rename buttons that ask the user for a name or a confirmation and then
 * raise the matching event. Each click raises Changing before the prompt and Changed after it, so
 * listeners get both even when the user cancels.
 */
namespace UserControls
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using Microsoft.VisualBasic;

  public delegate void NewNameDelegate(string newname);

  public partial class NewDeleteRename : UserControl
  {
    public event NewNameDelegate New;

    public event Action Delete;

    public event NewNameDelegate Rename;

    public event Action Changing;

    public event Action Changed;

    public NewDeleteRename()
    {
      this.InitializeComponent();
    }

    public void FireChanged()
    { if (this.Changed != null)
        this.Changed();
    }

    public void FireChanging()
    { if (this.Changing != null)
        this.Changing();
    }

    private void btnNew_Click(object sender, RoutedEventArgs e)
    { this.FireChanging();
      var name = Interaction.InputBox("Enter a name for the new item.");
      // InputBox returns an empty string when cancelled, so New fires only for a non-empty name
      // and only if a handler is attached.
      if (name != "" && name != null && this.New != null)
        this.New(name);
      this.FireChanged();
    }

    private void btnDelete_Click(object sender, RoutedEventArgs e)
    { this.FireChanging();
      // Any result but OK, such as Cancel or closing the box, skips Delete.
      var result = MessageBox.Show("Are you sure you want to delete the selected entity.", "", MessageBoxButton.OKCancel);
      if (result == MessageBoxResult.OK && this.Delete != null)
        this.Delete();
      this.FireChanged();
    }

    private void btnRename_Click(object sender, RoutedEventArgs e)
    { this.FireChanging();
      var name = Interaction.InputBox("Enter a new name for the selected item.");
      if (name != "" && name != null && this.Rename != null)
        this.Rename(name);
      // Changed is raised here even when Rename was skipped.
      this.FireChanged();
    }
  }
}
