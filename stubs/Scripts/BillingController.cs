// Stand-in for the billing service, which is not rebuilt: nothing is bought, so the donation popup gets no settings.
public class BillingController
{
    public static readonly BillingController instance = new BillingController();

    public void FillDonatSettings(DonatPopup popup)
    {
    }
}
