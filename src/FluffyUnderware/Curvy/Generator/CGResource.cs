/*
 * Contracts for generator resources: a collection that exposes a count and a component array, and
 * a loader that creates and destroys components for a module.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    public interface ICGResourceCollection
    {
        int Count { get; }
        UnityEngine.Component[] ItemsArray { get; }
    }
    
    public interface ICGResourceLoader
    {
        UnityEngine.Component Create(CGModule module,string context);
        void Destroy(CGModule module, UnityEngine.Component obj,string context,bool kill);
    }

 
  
}
