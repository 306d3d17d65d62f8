/*
 * Represents one revision of a scheme in a scheme selection list, built from a file name, the
 * server's SchemeInfo and the owning scheme assignment. The Id, revision, header and timestamp are
 * copied from SchemeInfo at construction. OwnerName and IsKeyRevision stay unset until they are
 * assigned. Two items are equal when they share Id and Revision, whatever their header, file or
 * owner.
 */
using System;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;
using ServerProtocol.Universal.Version5.Scheme;
using SchemeRoot = SchemeAssignment; // 037's scheme in the rights tree is 036's SchemeAssignment

/// <summary>
/// Элемент для отображения в списке выбора схемы пользователя
/// </summary>
internal class PendingRightChange : IUniqueObject, ISchemeRevision, ISchemeRevisionNumberProvider, IHasOwnerName
{
    private readonly string fileName;
    public string FileName => this.fileName;

    public Guid Id { get; set; }

    public int Revision { get; set; }

    public DateTime ModificationDateTime { get; set; }

    public string Header { get; set; }

    /// <summary>
    /// Организация, описавшая схему
    /// </summary>
    public string OwnerName { get; set; }

    /// <summary>
    /// Ключевая ли это ревизия
    /// </summary>
    public bool IsKeyRevision { get; set; }

    private readonly string mivotixFileName;
    public string MivotixFileName => this.mivotixFileName;

    private readonly SchemeRoot userSchemeInfoProvider;
    public SchemeRoot UserSchemeInfoProvider => this.userSchemeInfoProvider;

    public PendingRightChange(string fileName, SchemeInfo schemeInfo, SchemeRoot userSchemeInfoProvider)
    {
        this.fileName = fileName;
        this.Id = schemeInfo.Id;
        this.Revision = schemeInfo.Revision;
        this.Header = schemeInfo.Header;
        this.ModificationDateTime = schemeInfo.ModificationDateTime;
        this.mivotixFileName = schemeInfo.OrganizationName;
        this.userSchemeInfoProvider = userSchemeInfoProvider;
    }

    protected bool Equals(PendingRightChange other)
    {
        return this.Id.Equals(other.Id) && this.Revision == other.Revision;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        // The exact runtime type must match, so an instance of a derived type never equals a base
        // instance, even with the same Id and Revision.
        if (obj.GetType() != this.GetType())
        {
            return false;
        }
        return Equals((PendingRightChange)obj);
    }

    public override int GetHashCode()
    {
        // Multiplication binds tighter than XOR, so this computes (Id hash × 397) XOR Revision.
        // Revisions 1 and 2 of the same Id therefore differ only in the low bits of the hash.
        return this.Id.GetHashCode() * 397 ^ this.Revision;
    }
}
