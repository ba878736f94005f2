/*
 * Entry point of the equipment component, which names the data banks it offers and creates them on
 * request. GetDataBankNames reports only the catalog bank. GetDataBank returns a catalog bank for
 * that exact name and a project bank for any other name.
 */
namespace BelneLia.BatchPlus.Interfaces.Equipment
{
    using BelneLia.BatchPlus;
    using BelneLia.BatchPlus.Interfaces.Equipment.Catalog;
    using BelneLia.BatchPlus.Interfaces.Equipment.Project;
    using System;

    public class EquipComponentModule : IUserComponentModule
    {
        private string const_strCatalogBank = "Aspen Batch Process Developer Equipment Catalog";

        public IDataBank GetDataBank(string strDataBankName)
        {
            // The comparison is exact and case-sensitive, so any other spelling of the catalog
            // name is passed to ProjectDataBank.
            if (strDataBankName == this.const_strCatalogBank)
            {
                return new CatalogDataBank();
            }
            return new ProjectDataBank(strDataBankName);
        }

        public string[] GetDataBankNames()
        {
            string[] strArray = null;
            try
            {
                strArray = new string[] { this.const_strCatalogBank };
            }
            catch (Exception exception)
            {
                LogHelper.Log(exception + " From Equipment Component Module");
                strArray = null;
            }
            return strArray;
        }

        /// <summary>
        /// Neither this method nor UnInitialize does any work, so banks can be requested without
        /// calling them first.
        /// </summary>
        public void Initialize()
        {
        }

        public void UnInitialize()
        {
        }
    }
}
