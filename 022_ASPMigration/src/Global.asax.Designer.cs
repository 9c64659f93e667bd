/*
 * The designer's part of Global: InitializeComponent, which the constructor calls; the designer
 * places no components on the application.
 */
namespace ASPMigration
{
    public partial class Global
    {
        private void InitializeComponent()
        {
        }
    }
}
