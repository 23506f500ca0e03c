/*
 * Model holding one string id, passed to Nutzungsbedingungen's constructor.
 */
namespace Weinrechnerlel.Models
{
    public class User_Response
    {
        public string id { get; set; }
    }
}
