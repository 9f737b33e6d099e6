namespace beldaTo
{
    partial class frmSysConfig
    {
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
    }
}
