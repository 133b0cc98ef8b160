/*
 * Ties one displayed car to one CarProfile. Profile events drive the CarAssemblyControl on the
 * same object. The recorder's new color, decal and license events are written into the profile's
 * fields. BindTo may run only once per instance.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;


public class GarageDisplayCarBinding : MonoBehaviour
{
	private CarProfile profile;

	/// <summary>
	/// This is looked up with GetComponent on each access. Event removal in OnDestroy still
	/// matches, because delegates compare by target object and method.
	/// </summary>
	public CarAssemblyControl assemblyControl { get { return GetComponent<CarAssemblyControl>(); } }

    private void Awake()
    {
        CustomizeOrderRecoder.delegateOnNewColorUpdate += OnNewColorUpdate;

        CustomizeOrderRecoder.delegateOnNewDecalUpdate += OnNewDecalUpdate;

        CustomizeOrderRecoder.delegateOnNewLicenseUpdate += OnNewLicenseTextUpdate;
    }

    public void BindTo(CarProfile carProfile)
    {
        // A second bind is refused with an error, which keeps exactly one profile's events
        // attached.
        if (profile != null)
        {
            Debug.LogError("There's profile been binded!!");
            return;
        }

        profile = carProfile;

        carProfile.delegateOnColorUpdate += assemblyControl.SetBodyColor;
        
        carProfile.delegateOnAssemblyLevelUpdate += OnLevelChanged;
        
        carProfile.delegateOnDecalUpdate += OnDecalChanged;

        carProfile.delegateOnLicenseUpdate += assemblyControl.SetPlateText;
    }

    private void OnDestroy()
    {
        profile.delegateOnColorUpdate -= assemblyControl.SetBodyColor;
        profile.delegateOnAssemblyLevelUpdate -= OnLevelChanged;
        profile.delegateOnDecalUpdate -= OnDecalChanged;

        profile.delegateOnLicenseUpdate -= assemblyControl.SetPlateText;

        CustomizeOrderRecoder.delegateOnNewColorUpdate -= OnNewColorUpdate;

        CustomizeOrderRecoder.delegateOnNewDecalUpdate -= OnNewDecalUpdate;

        CustomizeOrderRecoder.delegateOnNewLicenseUpdate -= OnNewLicenseTextUpdate;
    }

    private void OnNewColorUpdate(Color color)
    {
        profile.skin_color = color;
    }

    private void OnNewDecalUpdate(int decal)
    {
        profile.decal_id = decal;
    }

    private void OnNewLicenseTextUpdate(string text)
    {        
        profile.owner_name = text;
    }

    private void OnLevelChanged(CarAssembly assembly, int level)
    {
        // The level argument is not used. The callback reads the profile's current level when
        // loading runs, then refreshes layers and ends the load.
        assemblyControl.PrepareForLoad(profile, delegate() {
			assemblyControl.LoadAssembly(assembly, profile.GetLevel(assembly));
        
			assemblyControl.RefreshLayer();

        	assemblyControl.EndForLoad();

			// Only a tire change turns the front wheels by -10, after the new assembly is loaded.
			if (assembly == CarAssembly.Tires)
        	{
           	 assemblyControl.RotateFrontWheels(-10);
        	}
        
        });
        
    }

    private void OnDecalChanged(int decal)
    {
        assemblyControl.LoadDecal(decal);
    }
}
