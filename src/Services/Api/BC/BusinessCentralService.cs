/*
 * Talks to Business Central over HTTP. Each request first asks the token service for a
 * client-credentials token, then sends it through a new HttpClient and blocks on .Result until the
 * body is read as UTF-8 text. BCStore supplies every address. Transaction validation, creation and
 * shop lookup turn any exception into a result whose error has code "Exception" instead of
 * throwing.
 */
using _obmerix.ApiCalls.Models.Api;
using _obmerix.ApiCalls.Models.BusinessCentral;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Text;

namespace _obmerix.ApiCalls.Services.Api.BC
{
    public class BusinessCentralService : IBusinessCentralService
    {
        public static string suriCompanies = $"https://api.businesscentral.dynamics.com/v2.0/YOUR_TENANT_ID/Sandbox_Dev/api/calliope/gartedex/v1.0/companies(YOUR_COMPANY_ID)/customers?";


        private readonly IBusinessCentralTokenApiService tokenApiService;

        BCStore bcstore;
        public BusinessCentralService(BCStore bcstore, IBusinessCentralTokenApiService tokenApiService)
        {

            this.tokenApiService = tokenApiService;

            this.bcstore = bcstore;
        }

        /// <summary>
        /// Lance une requête GET authentifiée sur une url OData et renvoie le json brut de la réponse
        /// </summary>
        /// <param name="address"> l'url à invoquer</param>
        /// <returns>le contenu de la réponse</returns>
        public virtual string GetODataResultString(string address)
        {
            // The response body is returned whatever the HTTP status, so error bodies reach the
            // caller's deserialization like success bodies. A null address is sent as an empty
            // string.
            AuthenticationResult token = tokenApiService.GetTokenAuthResult();
            using HttpClient httpClient = new HttpClient();
            var headerRequest = httpClient.DefaultRequestHeaders;
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            headerRequest.Add("Authorization", token.CreateAuthorizationHeader());

            using HttpResponseMessage resultat = httpClient.GetAsync(address ?? "").Result;
            string resultString = "";
            using (StreamReader sr = new StreamReader(resultat.Content.ReadAsStream(), Encoding.UTF8))
            {
                resultString = sr.ReadToEnd();
            }
            return resultString;
        }
        /// <summary>
        /// Follows the same request pattern as GetODataResultString but posts sodata as a UTF-8
        /// application/json body. Both methods are virtual, so a subclass can replace the
        /// transport.
        /// </summary>
        public virtual string PostODataResultString(string address, string sodata)
        {
            AuthenticationResult token = tokenApiService.GetTokenAuthResult();

            StringContent content = new StringContent(sodata, System.Text.Encoding.UTF8, "application/json");
            using HttpClient httpClient = new HttpClient();
            var headerRequest = httpClient.DefaultRequestHeaders;
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            headerRequest.Add("Authorization", token.CreateAuthorizationHeader());
            using HttpResponseMessage resultat = httpClient.PostAsync(address ?? "", content).Result;
            string resultString = "";
            using (StreamReader sr = new StreamReader(resultat.Content.ReadAsStream(), Encoding.UTF8))
            {
                resultString = sr.ReadToEnd();
            }
            return resultString;
        }

        /// <summary>
        /// filter is appended after the question mark as given, so it must already be an encoded
        /// OData query. Unlike the other operations, this one does no exception handling.
        /// </summary>
        public OdCompaniesResult GetCompanies(string filter)
        {
            string res = GetODataResultString($"{bcstore.addr_API_Calliope}/customers?{filter}");

            OdCompaniesResult companies = BaseApiObject.Deserializes<OdCompaniesResult>(res);
            return companies;
        }

        public BCTransactionValidated GetTransactionValidated(BCTransactionValidatorParams bctValidatorParams)
        {
            BCTransactionValidated? btrValidated = null;
            try
            {
                string address = bcstore.addrOdataPressTran;
                // The validator's reply is a wrapper whose value field is itself JSON text, so the
                // payload is deserialized twice. When the wrapper has an error, only that error is
                // returned. If the wrapper comes back null, reading value throws and the catch
                // branch reports it.
                string strRes = PostODataResultString(address, bctValidatorParams.ToBcJsonString());
                ODataStringResult dsRes = BaseApiObject.Deserializes<ODataStringResult>(strRes);
                if (dsRes?.error == null)
                    btrValidated = BaseApiObject.Deserializes<BCTransactionValidated>(dsRes.value);
                else
                    btrValidated = new BCTransactionValidated { error = dsRes.error};
                return btrValidated;
            }
            catch (Exception ex)
            {
                btrValidated = new BCTransactionValidated { error = new ODataError { code = "Exception", message = ex.Message } };
                return btrValidated;
            }
        }


        public BCTransactionCreatedResult CreateTransaction(BCTransactionCreateParamsSend bCc)
        {

            try
            {
                // The request is serialized with Newtonsoft.Json, and the reply is deserialized
                // directly into the result type, with no wrapper step as in validation.
                var json = JsonConvert.SerializeObject(bCc);
                string strRes = PostODataResultString(bcstore.addrCreateTran, json);
                var btrCreated = BaseApiObject.Deserializes<BCTransactionCreatedResult>(strRes);
                return btrCreated;
            }
            catch (Exception ex)
            {
                var btrCreated = new BCTransactionCreatedResult { error = new ODataError { code = "Exception", message = ex.Message } };
                return btrCreated;
            }
        }
        public BcGetShopResult GetShopByProperty(string prop, string value)
        {
            try
            {
                // AddrGetVendors escapes value but inserts prop as is, so prop has to be a valid
                // vendor field name.
                string address = bcstore.AddrGetVendors(prop, value);
                string strRes = GetODataResultString(address);
                var bcGetShRes = BaseApiObject.Deserializes<BcGetShopResult>(strRes);
                return bcGetShRes;
            }
            catch (Exception ex)
            {
                var btrGetShRes = new BcGetShopResult { error = new ODataError { code = "Exception", message = ex.Message } };
                return btrGetShRes;
            }
        }
    }
}
