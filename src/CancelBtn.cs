/*
 * Declares an ArcGIS Desktop add-in button by deriving from the add-in Button base class.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using System.Windows;

namespace SLR_surface_calculator
{
    public class CancelBtn : Button
    {
        public CancelBtn()
        {
        }

        protected override void OnClick()
        {

        }
        
        protected override void OnUpdate()
        {
            
        }
    }
}
