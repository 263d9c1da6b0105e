// Stand-in for the legacy GeoIP country reader (GeoIP.dat; no registry serves it): reads the
// country edition's plain binary tree. Node n is 6 bytes at offset 6n: two 3-byte little-endian
// values, the branch for a 0 bit and for a 1 bit of the IPv4 address (most significant bit
// first). A value of CountryBegin or more is a leaf holding CountryBegin + country index.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

public class GeoIP
{
    public const int GEOIP_STANDARD = 0;
    public const int GEOIP_MEMORY_CACHE = 1;
    private const int CountryBegin = 0xFFFF00;

    // Country index order of the country edition: "--" (unknown), AP, EU, then the ISO 3166 codes.
    private const string Codes =
        "--APEUADAEAFAGAIALAMCWAOAQARASATAUAWAZBABBBDBEBFBGBHBIBJBMBNBOBRBSBTBVBWBYBZCACCCDCFCGCHCICKCLCMCNCOCRCUCVCXCYCZ" +
        "DEDJDKDMDODZECEEEGEHERESETFIFJFKFMFOFRSXGAGBGDGEGFGHGIGLGMGNGPGQGRGSGTGUGWGYHKHMHNHRHTHUIDIEILINIOIQIRISITJMJOJP" +
        "KEKGKHKIKMKNKPKRKWKYKZLALBLCLILKLRLSLTLULVLYMAMCMDMGMHMKMLMMMNMOMPMQMRMSMTMUMVMWMXMYMZNANCNENFNGNINLNONPNRNUNZOM" +
        "PAPEPFPGPHPKPLPMPNPRPSPTPWPYQARERORURWSASBSCSDSESGSHSISJSKSLSMSNSOSRSTSVSYSZTCTDTFTGTHTJTKTMTNTOTLTRTTTVTWTZ" +
        "UAUGUMUSUYUZVAVCVEVGVIVNVUWFWSYEYTRSZAZMMEZWA1A2O1AXGGIMJEBLMFBQSS";

    private readonly byte[] _data;

    public GeoIP(string path, int flags)
    {
        _data = File.ReadAllBytes(path);
    }

    /// <summary>The country of an IPv4 address ("--" when the file has none), or null for other addresses.</summary>
    public Country getCountry(IPAddress address)
    {
        if (address == null || address.AddressFamily != AddressFamily.InterNetwork)
            return null;
        byte[] a = address.GetAddressBytes();
        uint ip = (uint)(a[0] << 24 | a[1] << 16 | a[2] << 8 | a[3]);
        int node = 0;
        for (int bit = 31; bit >= 0; bit--)
        {
            int pos = node * 6 + (((ip >> bit) & 1) == 1 ? 3 : 0);
            if (pos + 3 > _data.Length)
                throw new InvalidDataException("GeoIP database is truncated");
            int value = _data[pos] | _data[pos + 1] << 8 | _data[pos + 2] << 16;
            if (value >= CountryBegin)
            {
                int index = value - CountryBegin;
                return new Country(index * 2 + 2 <= Codes.Length ? Codes.Substring(index * 2, 2) : "--");
            }
            node = value;
        }
        throw new InvalidDataException("GeoIP database has no leaf for " + address);
    }

    public class Country
    {
        private readonly string _code;

        public Country(string code)
        {
            _code = code;
        }

        public string getCode()
        {
            return _code;
        }
    }
}
