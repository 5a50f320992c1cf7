/*
 * Contract for creating a Business Central transaction and fetching its validation result, each a
 * blocking call taking a parameter object.
 */
using _obmerix.ApiCalls.Models.Api;
using _obmerix.ApiCalls.Models.BusinessCentral;

namespace _obmerix.ApiCalls.Services.Api.BC
{
    public interface IBusinessCentralService
    {  
        BCTransactionCreatedResult CreateTransaction(BCTransactionCreateParamsSend bCc);
        BCTransactionValidated GetTransactionValidated(BCTransactionValidatorParams bctValidatorParams);
    }
}
