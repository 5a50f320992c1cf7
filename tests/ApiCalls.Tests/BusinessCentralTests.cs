/*
 * Drives BusinessCentralService against BusinessCentralStub's /bc endpoints, with BcTokenStub
 * supplying the bearer tokens. The server's card balances and transactions outlive each test, so a
 * debit is checked against the balance read just before it.
 */
using _obmerix.ApiCalls.Models.BusinessCentral;
using _obmerix.ApiCalls.Services.Api.BC;

namespace ApiCalls.Tests;

public class BusinessCentralTests
{
    /// <summary>
    /// Tenant, environment and company must equal the stub's constants, or its filter answers 404;
    /// baseAddress lets a test aim at a port where nothing listens.
    /// </summary>
    static BusinessCentralService Service(string baseAddress = null) => new(new BCStore(new BCSettings
    {
        addr_bc_base = baseAddress ?? StandIn.Url + "/bc",
        tenant_id = BusinessCentralStub.Tenant, environment = BusinessCentralStub.Environment, company_id = BusinessCentralStub.Company,
    }), new BcTokenStub());

    static BCTransactionValidatorParams Params(string vendorNo, string cardNo) =>
        new() { transactionDate = DateTime.Today, vendorNo = vendorNo, cardNo = cardNo };

    [Fact]
    public void ValidationGivesVendorCardTypeAndBalance()
    {
        var validated = Service().GetTransactionValidated(Params("V0001", "[FR123456789E"));
        Assert.Null(validated.error);
        // The card type comes from BctCardTypeCheck and the balance from the stub's card table,
        // where this card starts at 1000 and no test debits it.
        Assert.Equal(("V0001", "B2B_Card", 1000), (validated.vendorNo, validated.cardType, validated.pointsBalance));
        Assert.NotEmpty(validated.service);

        Assert.Equal("Internal_UnknownVendor", Service().GetTransactionValidated(Params("V9999", "FR1234567895")).error.code);
        // Port 1 refuses the connection; the assertion expects the service to return an error
        // coded Exception rather than throw.
        Assert.Equal("Exception", Service("http://127.0.0.1:1/bc").GetTransactionValidated(Params("V0001", "FR1234567895")).error.code);
    }

    [Fact]
    public void CreatedTransactionTakesItsPoints()
    {
        var service = Service();
        var before = service.GetTransactionValidated(Params("V0002", "FR1111111111")).pointsBalance;
        var create = new BCTransactionCreateParamsSend { TransactionDateTime = DateTime.Now, vendorNo = "V0002", cardNo = "FR1111111111", ticketNo = "T-1" };
        // The stub debits the sum of serviceQuantity times unitPoints over every service, so 2 ×
        // 10 + 1 × 5 = 25; itemQuantity plays no part in it.
        create.Items.items.Add(new BCTransactionItem
        {
            categoryCode = "CLOTHES", itemCode = "SHIRT", itemQuantity = 2,
            services = { new() { serviceCode = "DRYCLEAN", serviceQuantity = 2, unitPoints = 10 }, new() { serviceCode = "IRON", serviceQuantity = 1, unitPoints = 5 } }
        });

        var created = service.CreateTransaction(create);

        Assert.Null(created.error);
        Assert.StartsWith("TR", created.value);
        Assert.Equal(before - 25, service.GetTransactionValidated(Params("V0002", "FR1111111111")).pointsBalance);
    }

    [Fact]
    public void ShopsFoundByProperty()
    {
        Assert.Equal("Pressing Oberkampf", Assert.Single(Service().GetShopByProperty("no", "V0001").value).name);
        Assert.Equal("V0002", Assert.Single(Service().GetShopByProperty("name", "L'Atelier d'Anne").value).no);
    }

    [Fact]
    public void CompaniesFilteredByCity()
    {
        var customers = Service().GetCompanies("$filter=city eq 'Paris'");

        Assert.Equal(new[] { "C0001", "C0003" }, customers.value.Select(c => c.no));
    }

    [Fact]
    public void MockValidationReadsTheShippedFile()
    {
        var validated = new BusinessCentralMoqService().GetTransactionValidated(Params("V0001", "FR1234567895"));

        Assert.Equal(("V0001", "BC_Card", 500), (validated.vendorNo, validated.cardType, validated.pointsBalance));
    }
}
