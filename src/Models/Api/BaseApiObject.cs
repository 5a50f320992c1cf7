/*
 * Converts API models to and from JSON with System.Text.Json and makes shallow copies for
 * ICloneable.
 */
using System;
using System.Text.Json;

namespace _obmerix.ApiCalls.Models.Api
{
    public class BaseApiObject: IBaseApiObject 
    { 
        public string Serialize() 
        {
            // Passing the runtime type writes every public property of the derived class, not only
            // those declared here.
            var srtObj = JsonSerializer.Serialize(this, this.GetType());
            return srtObj;
        }

        public T Deserialize<T>(string strObj)
        {
            return JsonSerializer.Deserialize<T>(strObj);
        }
        
        public static T Deserializes<T>(string strObj) 
        {
            return JsonSerializer.Deserialize<T>(strObj);
        }

        public object Clone()
        {
            // Shallow copy: reference-typed properties still point at the original's objects.
            return this.MemberwiseClone();
        }
    }

    public interface  IBaseApiObject : ICloneable
    {
        T Deserialize<T>(string strObj);
        string Serialize();

    }
}
