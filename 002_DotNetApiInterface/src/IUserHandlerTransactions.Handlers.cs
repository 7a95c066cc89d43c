namespace DotNetApiInterface
{
    public partial interface IUserHandlerTransactions
    {
        ITresorHandlerTransactions GetTresorHandler();

        IDomainHandlerTransactions GetDomainHandler();
    }
}
