namespace SolneZo.Service
{
    public class TypeDeletes
    {
        public string _productName { get; set; }
        public bool _normalExit { get; set; }
    }
}
