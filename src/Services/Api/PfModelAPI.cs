/*
 * Gives two List-derived collections the IBaseApiObject members so PressFlow responses can be read
 * and written with System.Text.Json. LstPfWG holds PFPLShortWithGroup items and LstPf holds
 * PFPLShort items.
 */
using _obmerix.ApiCalls.Models.Api;
using _obmerix.ApiCalls.Models.PressingFlow;
using System.Collections.Generic;

namespace _obmerix.ApiCalls.Services.Api
{
    public class LstPfWG:List<PFPLShortWithGroup>, IBaseApiObject
    {
        public string Serialize()
        {
            // Serializing with the runtime type writes the list as a JSON array of its items.
            var strRes = System.Text.Json.JsonSerializer.Serialize(this, this.GetType());
            return strRes;
        }

        /// <summary>
        /// Does not read this instance; it parses strObj into a new T, just like the static
        /// Deserializes.
        /// </summary>
        public T? Deserialize<T>(string strObj)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T?>(strObj);
        }
        public static T? Deserializes<T>(string strObj)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T?>(strObj);
        }

        /// <summary>
        /// A new list holding the same items; the items themselves are not copied.
        /// </summary>
        public object Clone()
        {
            var clone = new LstPfWG();
            clone.AddRange(this);
            return clone;
        }
    }
   
    public class LstPf:List<PFPLShort>, IBaseApiObject
    {
        public string Serialize()
        {
            var strRes = System.Text.Json.JsonSerializer.Serialize(this, this.GetType());
            return strRes;
        }

        public T? Deserialize<T>(string strObj)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T?>(strObj);
        }
        public static T? Deserializes<T>(string strObj)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T?>(strObj);
        }

        /// <summary>
        /// Shallow, like LstPfWG.Clone: the new list shares the same PFPLShort items.
        /// </summary>
        public object Clone()
        {
            var clone = new LstPf();
            clone.AddRange(this);
            return clone;
        }
    }
}
