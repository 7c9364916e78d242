/*
 * Defines a class that implements _DDoccameraOcxEvents and keeps the AxDoccameraOcx given to its
 * constructor.
 */
namespace AxDOCCAMERAOCXLib 
{
    /// <summary>
    /// COM clients see only the implemented interfaces, because no class interface is generated.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(
    System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxDoccameraOcxEventMulticaster : DOCCAMERAOCXLib._DDoccameraOcxEvents {
        
        private AxDoccameraOcx parent;
        
        public AxDoccameraOcxEventMulticaster(AxDoccameraOcx parent) {
            this.parent = parent;
        }
    }
}
