using System;

namespace QuariTo.Common
{
    /// <summary>
    /// Registry values of a product, read and written on the computer that runs it (served over
    /// remoting by QuariTo.Registry.RemoteRegistryAccess).
    /// </summary>
    public interface IRemoteRegistryAccess : IDisposable
    {
        string GetLMValue(ProductTypeEnum productType, string valueName, string defValue);
        bool GetLMValue(ProductTypeEnum productType, string valueName, bool defValue);
        int GetLMValue(ProductTypeEnum productType, string valueName, int defValue);
        void SetLMValue(ProductTypeEnum productType, string valueName, object value);
        string GetCUValue(ProductTypeEnum productType, string valueName, string defValue);
        bool GetCUValue(ProductTypeEnum productType, string valueName, bool defValue);
        int GetCUValue(ProductTypeEnum productType, string valueName, int defValue);
        string GetRootValue(ProductTypeEnum productType, string valueName, string defValue);
        bool GetRootValue(ProductTypeEnum productType, string valueName, bool defValue);
        int GetRootValue(ProductTypeEnum productType, string valueName, int defValue);
        DateTime GetStamp(string productName);
    }
}
