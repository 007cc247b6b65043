/*
 * Head of a job application with no entry rows. It holds the applicant's personal details,
 * education and skill levels, contact data and ID card, insurance status, and the contract,
 * work-card and other certificate expiry dates. Every DateTime field defaults to today, and every
 * string field defaults to empty.
 */
namespace Model
{
    using System;

    /// <summary>
    /// 求职申请单 表头 (HR_EmpEngageRequestBillMain)
    /// </summary>
    public class ClsHR_EmpEngageRequestBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HName = "";
        public string HSex = "";
        public string HMarr = "";
        /// <summary>
        /// Birthday and age are stored separately, and nothing here keeps HAge in step with
        /// HBirthday.
        /// </summary>
        public DateTime HBirthday = DateTime.Today;
        public long HAge;
        public string HBlighty = "";
        public string HNation = "";
        public string HGovStatus = "";
        public string HBlightyType = "";
        public string HBloodType = "";
        public string HStature = "";
        public string HAvoird = "";
        public string HKnowLev = "";
        public string HProTitleID = "";
        public double HWantPay;
        public string HGradSchool = "";
        public DateTime HGradDate = DateTime.Today;
        public string HEngLev = "";
        public string HCompLev = "";
        public string HSpec = "";
        public string HEmail = "";
        public string HNowAdd = "";
        public string HHomeAdd = "";
        public string HIDCard = "";
        public string HPostalCode = "";
        public string HLinkPhone = "";
        public string HOldCompany = "";
        /// <summary>
        /// Insurance status is a plain flag, and HInsuranceDate defaults to today even when the
        /// flag is false.
        /// </summary>
        public bool HInsuranceStatus;
        public DateTime HInsuranceDate = DateTime.Today;
        public string HInsuranceNo = "";
        /// <summary>
        /// The contract begin date, year count and end date are independent fields; this class does
        /// not derive the end date from HContractBDate plus HContractYear.
        /// </summary>
        public DateTime HContractBDate = DateTime.Today;
        public long HContractYear;
        public DateTime HContractEDate = DateTime.Today;
        public DateTime HJobCardEDate = DateTime.Today;
        public string HJobCardNo = "";
        public DateTime HCheckCardEDate = DateTime.Today;
        public DateTime HStayCardEDate = DateTime.Today;
        public DateTime HHealthCardEDate = DateTime.Today;
        public string HArchivesNo = "";
    }
}
