/*
 * Provides a drop-down that switches a shared Camera between free and orbit modes, resetting the
 * camera on each change. The camera field has to be assigned before the user changes the
 * selection.
 */
using System.Windows;
using System.Windows.Controls;

namespace XnaCamera
{
    /// <summary>
    /// Interaction logic for CameraModeCombo.xaml
    /// </summary>
    public partial class CameraModeCombo : UserControl
    {
           public Camera camera;
           public CameraModeCombo()
           {
               InitializeComponent();
           
               cmb1.Items.Add("First Person Mobile Camera");
               cmb1.Items.Add("Orbit Scene Center Camera");
               cmb1.SelectionChanged +=new SelectionChangedEventHandler(cmb1_SelectionChanged);            
           
           }

           /// <summary>
           /// The indices follow the order in which items were added: 0 is free and 1 is orbit.
           /// Chase mode is not offered here.
           /// </summary>
           private void cmb1_SelectionChanged(object sender, SelectionChangedEventArgs e)
           {
               if (cmb1.SelectedIndex == 0)
               {
                   camera.currentCameraMode = Camera.CameraMode.free;
               }
               if (cmb1.SelectedIndex == 1)
               {
                   camera.currentCameraMode = Camera.CameraMode.orbit;
               }
               camera.ResetCamera();
           }
    }
}
