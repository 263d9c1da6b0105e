// Stand-in for Google.GData.Extensions (Google Data API kinds; not served by any registry): the name, e-mail,
// phone, organization and postal address values of a contact. Written from the callers only.
namespace Google.GData.Extensions
{
    public class Name
    {
        public string FullName { get; set; }
        public string GivenName { get; set; }
        public string FamilyName { get; set; }
        public string NamePrefix { get; set; }
    }

    public class EMail
    {
        public string Address { get; set; }
        public string Rel { get; set; }
        public bool Primary { get; set; }
        public override string ToString() { return Address; }
    }

    public class PhoneNumber
    {
        public string Value { get; set; }
        public string Rel { get; set; }
        public bool Primary { get; set; }
        public override string ToString() { return Value; }
    }

    public class Organization
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Department { get; set; }
        public bool Primary { get; set; }
        public string Rel { get; set; }
    }

    public class StructuredPostalAddress
    {
        public string Street { get; set; }
        public string Pobox { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Postcode { get; set; }
        public string Country { get; set; }
        public string FormattedAddress { get; set; }
        public string Rel { get; set; }
        public bool Primary { get; set; }
        public override string ToString() { return FormattedAddress; }
    }
}
