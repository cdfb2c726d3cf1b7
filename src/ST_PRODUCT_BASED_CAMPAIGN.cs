/*
 * Holds product campaigns: a byte NumberOfCampaign with an array of entries, each a product code,
 * a product count, a product amount and a merchant discount amount.
 */
using System;
 

namespace ImpProSimDLLNet
{
    public class ST_PRODUCT_BASED_CAMPAIGN_DATA
    {

        public ST_PRODUCT_BASED_CAMPAIGN_DATA()
        {
            szPruductCode = "";
        }

        public byte NumberOfPruduct;
        public UInt32 PruductAmount;
        public string szPruductCode;
        public UInt32 MerchantDiscountAmount;
    }

    public class ST_PRODUCT_BASED_CAMPAIGN
    {

        public ST_PRODUCT_BASED_CAMPAIGN()
        {
            // Starts null, and nothing ties its length to NumberOfCampaign.
            stCampaignData = null;
        }


        public byte NumberOfCampaign;
        public ST_PRODUCT_BASED_CAMPAIGN_DATA[] stCampaignData;

    }
}
