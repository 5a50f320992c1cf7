/*
 * Configuration for calling the Business Central API with a client-credentials token request:
 * tenant, scope, environment, client credentials, token endpoint template, company id and user
 * agent. BCSettings leaves all of these null except the two address defaults. BCSettingsDEV and
 * BCSettingsPROD fill every field in their constructors and differ only in environment, client id,
 * client secret and company id.
 */
using _obmerix.ApiCalls.Models.Api;
using Microsoft.Identity.Client;
using Newtonsoft.Json;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    /// <summary>
    /// This class contains Business Central API config settings
    /// </summary>
    public class BCSettings
    {
        public string tenant_id { get; set; }
        public string scope { get; set; }
        public string environment { get; set; }
        public string client_id { get; set; }
        public string client_secret { get; set; }
        public string grant_type { get; set; }
        public string baseUrlAddress { get; set; }
        public string company_id { get; set; }
        public string userAgent { get; set; }
        public string addr_bc { get; set; } = "/Sandbox/api/calliope/gartedex/v1.0/companies";
        public string addr_bc_base { get; set; } = "https://api.businesscentral.dynamics.com/v2.0";
    }

    public class BCSettingsDEV : BCSettings
    {
        public BCSettingsDEV()
        {
            this.tenant_id = "<tenant-id>";
            this.scope = "https://api.businesscentral.dynamics.com/.default";
            this.environment = "sandbox";
            this.client_id = "<dev-client-id>";
            this.client_secret = "<dev-client-secret>";
            // grant_type and scope are the same in both subclasses, and the scope ends in
            // .default, as client-credentials requests expect.
            this.grant_type = "client_credentials";
            // The token address keeps a {0} composite-format slot that this constructor does not
            // fill; tenant_id is stored apart from it.
            this.baseUrlAddress = "https://login.microsoftonline.com/{0}/oauth2/v2.0/token";
            this.company_id = "<dev-company-id>";
            this.userAgent = "taltatiaFactory HttpClient";
        }
    }

    public class BCSettingsPROD: BCSettings
    {
        public BCSettingsPROD()
        {
            this.tenant_id = "<tenant-id>";
            this.scope = "https://api.businesscentral.dynamics.com/.default";
            this.environment = "Production_FR";
            this.client_id = "<prod-client-id>";
            this.client_secret = "<prod-client-secret>";
            this.grant_type = "client_credentials";
            this.baseUrlAddress = "https://login.microsoftonline.com/{0}/oauth2/v2.0/token";
            this.company_id = "<prod-company-id>";
            this.userAgent = "taltatiaFactory HttpClient";
        }
    }

}
