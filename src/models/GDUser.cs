/*
 * Holds the JSON reply that GdUserLogin deserializes after a login request; it becomes the shared
 * user only when token is non-empty and role is at least 65536.
 */
using System.Linq;

namespace course_catcher_2020.models
{
    public class GDUser
    {
        public string userId { get; set; }
        public string shortName { get; set; }
        public string nickname { get; set; }
        public string oid { get; set; }
        public int role { get; set; }
        public string token { get; set; }
        public string icon { get; set; }
        public bool success { get; set; }
        public string message { get; set; }
        public string from { get; set; }
    };
}
