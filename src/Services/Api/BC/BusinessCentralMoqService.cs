/*
 * Implements IBusinessCentralService without network calls. Validation ignores its parameters and
 * reads Services/Api/BC/BCTranValidResText.json under the executing assembly's folder, returning
 * null when the file is absent. CreateTransaction always returns null.
 */
using _obmerix.ApiCalls.Models.Api;
using _obmerix.ApiCalls.Models.BusinessCentral;
using System.Reflection;

namespace _obmerix.ApiCalls.Services.Api.BC
{
    public class BusinessCentralMoqService : IBusinessCentralService
    {
        public BCTransactionValidated? GetTransactionValidated(BCTransactionValidatorParams bctValidatorParams)
        {
            Assembly curAssembly = Assembly.GetExecutingAssembly();
            string fpath = Path.Combine(Path.GetDirectoryName(curAssembly.Location),
                "Services", "Api", "BC", "BCTranValidResText.json");
            BCTransactionValidated? ret = null;
            if (File.Exists(fpath))
                ret= BaseApiObject.Deserializes<BCTransactionValidated>(File.ReadAllText(fpath));
            return ret;
        }
        public BCTransactionCreatedResult? CreateTransaction(BCTransactionCreateParamsSend bCc)
        {
            return null;
        }
    }
}
