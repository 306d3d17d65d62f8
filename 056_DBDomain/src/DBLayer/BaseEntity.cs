using System.ComponentModel.DataAnnotations;

namespace DBLayer
{
    /// <summary>
    /// A row with an integer identity key "ID"; 0 marks a row not yet stored (see DBStorage.Save).
    /// </summary>
    public class BaseEntity
    {
        [Key]
        public int ID { get; set; }
    }
}
