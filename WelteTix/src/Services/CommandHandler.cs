namespace WelteTix.Services
{
    /// <summary>
    /// Um comando da camada de serviços: executa seu trabalho pelos DAOs e guarda o resultado.
    /// </summary>
    public interface ICommand
    {
        void Executar();
    }

    /// <summary>
    /// Executa os comandos de forma síncrona: o resultado pode ser lido logo após Run.
    /// </summary>
    public class CommandHandler
    {
        public void Run(ICommand comando)
        {
            comando.Executar();
        }
    }
}
