/*
 * Empty entry class, because the subsidy change bill holds its data on the head.
 */
namespace Model
{
    public class ClsPay_SubsidyChangeBillSub
    {
    }
}
