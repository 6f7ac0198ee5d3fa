/*
 * Defines small enums for on/off state, three priority levels and access mode, plus a
 * status-change callback signature.
 */
namespace Support {
    using System.Windows.Forms;
    
    
    #pragma warning disable 1591
    
    internal enum ToggleState {
        
        Off = 0,
        
        On = 1,
    }
    
    /// <summary>
    /// Ascending values let levels compare numerically, with Low lowest.
    /// </summary>
    internal enum PriorityLevel {
        
        Low = 0,
        
        Medium = 1,
        
        High = 2,
    }
    
    internal enum AccessMode {
        
        ReadOnly = 0,
        
        ReadWrite = 1,
    }
    
    internal delegate void StatusChangedHandler(object sender, TaskEventArgs e);
}
