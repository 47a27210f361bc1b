/*
 * Holds a country's id and name, and each setter raises a change notice named after its property
 * so bound views refresh.
 */
namespace ProjectWPF.Model
{
    public class Country : BaseModel
    {
        private int id;
        private string name;

        /// <summary>
        /// The empty constructor lets a mapper create an instance and then fill it through the
        /// setters.
        /// </summary>
        public Country() { }
        public Country(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
                NotifyPropertyChanged("Id");
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                NotifyPropertyChanged("Name");
            }
        }
    }
}
