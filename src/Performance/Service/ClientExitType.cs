namespace SolneZo.Service
{
    public class ClientExitType
    {
        public string _productName { get; set; }
        public bool _normalExit { get; set; }
    }
}
