// Replaces the SQL Server provider manifest of EntityFramework.SqlServer: the PostgreSQL store types and their EDM counterparts.
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Xml;

namespace EF6.PostgreSql
{
    internal class PgProviderManifest : DbXmlEnabledProviderManifest
    {
        public static readonly PgProviderManifest Instance = new PgProviderManifest();

        const string Xml = @"<?xml version='1.0' encoding='utf-8'?>
<ProviderManifest Namespace='PostgreSql' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'>
  <Types>
    <Type Name='boolean' PrimitiveTypeKind='Boolean'/>
    <Type Name='smallint' PrimitiveTypeKind='Int16'/>
    <Type Name='integer' PrimitiveTypeKind='Int32'/>
    <Type Name='bigint' PrimitiveTypeKind='Int64'/>
    <Type Name='real' PrimitiveTypeKind='Single'/>
    <Type Name='float8' PrimitiveTypeKind='Double'/>
    <Type Name='numeric' PrimitiveTypeKind='Decimal'><FacetDescriptions>
      <Precision Minimum='1' Maximum='1000' DefaultValue='18' Constant='false'/>
      <Scale Minimum='0' Maximum='1000' DefaultValue='0' Constant='false'/></FacetDescriptions></Type>
    <Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions>
      <MaxLength DefaultValue='1073741823' Constant='true'/>
      <Unicode DefaultValue='true' Constant='true'/>
      <FixedLength DefaultValue='false' Constant='true'/></FacetDescriptions></Type>
    <Type Name='varchar' PrimitiveTypeKind='String'><FacetDescriptions>
      <MaxLength Minimum='1' Maximum='10485760' DefaultValue='10485760' Constant='false'/>
      <Unicode DefaultValue='true' Constant='true'/>
      <FixedLength DefaultValue='false' Constant='true'/></FacetDescriptions></Type>
    <Type Name='bytea' PrimitiveTypeKind='Binary'><FacetDescriptions>
      <MaxLength DefaultValue='2147483647' Constant='true'/>
      <FixedLength DefaultValue='false' Constant='true'/></FacetDescriptions></Type>
    <Type Name='image' PrimitiveTypeKind='Binary'><FacetDescriptions>
      <MaxLength DefaultValue='2147483647' Constant='true'/>
      <FixedLength DefaultValue='false' Constant='true'/></FacetDescriptions></Type>
    <Type Name='timestamp' PrimitiveTypeKind='DateTime'><FacetDescriptions>
      <Precision DefaultValue='6' Constant='true'/></FacetDescriptions></Type>
    <Type Name='time' PrimitiveTypeKind='Time'><FacetDescriptions>
      <Precision DefaultValue='6' Constant='true'/></FacetDescriptions></Type>
    <Type Name='interval' PrimitiveTypeKind='Time'><FacetDescriptions>
      <Precision DefaultValue='6' Constant='true'/></FacetDescriptions></Type>
    <Type Name='uuid' PrimitiveTypeKind='Guid'/>
  </Types>
</ProviderManifest>";

        PgProviderManifest() : base(XmlReader.Create(new StringReader(Xml))) { }

        PrimitiveType Store(string name) => StoreTypeNameToStorePrimitiveType[name];

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(Store("boolean"));
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(Store("smallint"));
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(Store("integer"));
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(Store("bigint"));
                case PrimitiveTypeKind.Single: return TypeUsage.CreateDefaultTypeUsage(Store("real"));
                case PrimitiveTypeKind.Double: return TypeUsage.CreateDefaultTypeUsage(Store("float8"));
                case PrimitiveTypeKind.Guid: return TypeUsage.CreateDefaultTypeUsage(Store("uuid"));
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDefaultTypeUsage(Store("timestamp"));
                case PrimitiveTypeKind.Time: return TypeUsage.CreateDefaultTypeUsage(Store("time"));
                // The String case ignores the Unicode and FixedLength facets of the EDM type, so
                // every string becomes a non-fixed Unicode varchar or text. The SQL Server
                // manifest instead picks char, nchar, varchar or nvarchar from those facets.
                case PrimitiveTypeKind.Binary: return TypeUsage.CreateBinaryTypeUsage(Store("bytea"), false);
                case PrimitiveTypeKind.Decimal:
                    byte p = Facet(edmType, "Precision") is byte bp ? bp : (byte)18, s = Facet(edmType, "Scale") is byte bs ? bs : (byte)2;
                    return TypeUsage.CreateDecimalTypeUsage(Store("numeric"), p, s);
                case PrimitiveTypeKind.String:
                    return Facet(edmType, "MaxLength") is int n
                        ? TypeUsage.CreateStringTypeUsage(Store("varchar"), true, false, n)
                        : TypeUsage.CreateStringTypeUsage(Store("text"), true, false);
            }
            // DateTimeOffset, spatial and other unlisted kinds throw here. The SQL Server manifest
            // maps DateTimeOffset to datetimeoffset and spatial kinds to geography and geometry.
            throw new ProviderIncompatibleException("PostgreSQL has no store type for " + kind);
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var name = storeType.EdmType.Name;
            var edm = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            switch (name)
            {
                case "varchar":
                    return Facet(storeType, "MaxLength") is int n
                        ? TypeUsage.CreateStringTypeUsage(edm, true, false, n)
                        : TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "text": return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "bytea":
                case "image": return TypeUsage.CreateBinaryTypeUsage(edm, false);
                case "numeric":
                    return TypeUsage.CreateDecimalTypeUsage(edm, Facet(storeType, "Precision") is byte p ? p : (byte)18,
                        Facet(storeType, "Scale") is byte s ? s : (byte)0);
            }
            return TypeUsage.CreateDefaultTypeUsage(edm);
        }

        static object Facet(TypeUsage t, string name) =>
            t.Facets.TryGetValue(name, false, out var f) && !f.IsUnbounded ? f.Value : null;

        /// <summary>
        /// Every information type throws here, including the store schema definition and mapping.
        /// The SQL Server manifest returns XML for those.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType) =>
            throw new ProviderIncompatibleException("No " + informationType + " for PostgreSQL");
    }
}
