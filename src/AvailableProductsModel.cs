/*
 * Holds twelve independent yes/no flags, one per option, each false unless set; nothing in the
 * class ties one flag to another, so any combination is representable.
 */
namespace telmeRex.Services.Models
{
    public class AvailableProductsModel
    {
        public bool IsDeliveryAllowed { get; set; }
        public bool IsJoinDeliveryAllowed { get; set; }
        public bool IsDeliveryWithoutDeviceAllowed { get; set; }
        public bool IsSnackBarAllowed { get; set; }
        public bool IsLineCookAllowed { get; set; }
        public bool IsRationDeliveryAllowed { get; set; }
        public bool IsPersonalCabinetsAllowed { get; set; }
        public bool IsQRPaymentAllowed { get; set; }
        public bool IsCardTelmeRexAllowed { get; set; }
        public bool IsVendingAllowed { get; set; }
        public bool IsTakeAwayAllowed { get; set; }
        public bool IsBankCardAllowed { get; set; }
    }
}
