/*
 * Loads a garage car prefab from Resources at Garage/<car>/<car> and instantiates it, or creates
 * an empty object with the given name that carries a CarAssemblyControl.
 */
using UnityEngine;

public class PrefabLoader
{
    public static GameObject LoadGarageCar(string car)
    {
        GameObject go = Resources.Load("Garage/" + car + "/" + car) as GameObject;
        return GameObject.Instantiate(go) as GameObject;
    }

    public static CarAssemblyControl LoadCarAssemblyCtrl(string carname)
    {
        var go = new GameObject(carname);   
        var c = go.AddComponent<CarAssemblyControl>();
        
        return c;
    }
}
