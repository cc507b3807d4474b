/*
 * Pairs a field name with a value and two flags, derived and allowCover, set either by object
 * initializer or by the four-argument constructor.
 */
namespace course_catcher_2020.models
{
    public class InsertFieldWithValue
    {
        public string name { get; set; }
        public object value { get; set; }
        public bool derived { get; set; }
        public bool allowCover { get; set; }

        public InsertFieldWithValue() { }
        public InsertFieldWithValue(string name,object value, bool derived, bool allowCover)
        {
            this.name = name;
            this.value = value;
            this.derived = derived;
            this.allowCover = allowCover;
        }
        
    }
}
