/*
 * Describes one revision of a scheme. The constructor copies id, revision, modification time,
 * header and organization name from a SchemeInfo, and takes the name and scheme assignment
 * separately. OwnerName and IsKeyRevision are left for callers to set. Two items are equal when
 * they share the exact runtime type, Id and Revision, even if their names or headers differ.
 */
using System;

using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;
using ServerProtocol.Universal.Version5.Scheme;


internal class SchemeRevisionItem : IUniqueObject, ISchemeRevision, ISchemeRevisionNumberProvider, IHasOwnerName {
	private readonly string name;
	
	public Guid Id { get; set; }
	public int Revision { get; set; }
	public DateTime ModificationDateTime { get; set; }
	public string Header { get; set; }
	public string OwnerName { get; set; }
	public bool IsKeyRevision { get; set; }
	
	public string Name {
		get {
			return this.name;
		}
	}
	
	private readonly string organizationName;
	private readonly SchemeAssignment scheme;
	
	public string OrganizationName {
		get {
			return this.organizationName;
		}
	}
	
	public SchemeAssignment Scheme {
		get {
			return this.scheme;
		}
	}
	
	public SchemeRevisionItem(string name, SchemeInfo schemeInfo, SchemeAssignment scheme) {
		this.name = name;
		Revision = schemeInfo.Revision;
		ModificationDateTime = schemeInfo.ModificationDateTime;
		Id = schemeInfo.Id;
		Header = schemeInfo.Header;
		this.organizationName = schemeInfo.OrganizationName;
		this.scheme = scheme;
	}
	
	protected bool IsSameRevision(SchemeRevisionItem other) {
		// Only the identity pair is compared, so revision 3 of a scheme equals revision 3 of the
		// same scheme even when the other fields differ.
		return Id.Equals(other.Id) && Revision == other.Revision;
	}
	
	public override bool Equals(object obj) {
		if (ReferenceEquals(null, obj))
			return false;
		if (ReferenceEquals(this, obj))
			return true;
		// Comparing exact runtime types means an instance of a derived class never equals a base
		// instance with the same id and revision.
		if (obj.GetType() != GetType())
			return false;
		return IsSameRevision((SchemeRevisionItem) obj);
	}
	
	public override int GetHashCode() {
		unchecked {
			// Combines the same two fields Equals uses: the id hash is multiplied by 397 and XORed
			// with the revision, and unchecked lets the product wrap. Both properties have
			// setters, so changing them alters the hash of an item already stored in a hashed
			// collection.
			return (Id.GetHashCode() * 397)^Revision;
		}
	}
}
