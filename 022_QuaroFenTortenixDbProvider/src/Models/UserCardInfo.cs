/*
 * Same columns as DefaultCardInfo, stored by UserInfoContext in a separate table.
 */
namespace QuaroFen.Tortenix.DbProvider.Models
{
    public class UserCardInfo: DefaultCardInfo
    {
    }
}
