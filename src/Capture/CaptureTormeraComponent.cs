namespace Capture
{
  /// <summary>
  /// The managed Tormera component offered to the host.
  /// </summary>
  public class CaptureTormeraComponent : ManagedInterfaces.ITormeraComponent
  {
    /// <summary>
    /// Creates the instance lazily on first call and hands the same one back every time after. The
    /// null check has no lock, so concurrent first calls could each construct one.
    /// </summary>
    public static CaptureTormeraComponent Instance()
    {
      // The entry point to the component.
      if (null == theComponent)
	  {
        // On first request, create the component.
        theComponent = new CaptureTormeraComponent();
	  }
      
      // Returns the one component instance.
      return theComponent;
    }

    /// <summary>
    /// Does nothing on a licence change.
    /// </summary>
    public virtual void onLicenseChanged()
    {
    }

    /// <summary>
    /// The component is its own data model: the capture views bind to it.
    /// </summary>
    public virtual object getDataModel()
    {
      return this;
    }


    /// <summary>
    /// Private so that Instance() is the only way to obtain the component.
    /// </summary>
    private CaptureTormeraComponent()
    {
    }

    // The one CaptureTormeraComponent, once it has been created.
    private static CaptureTormeraComponent theComponent = null;
  }
}
