using Ionic.Zip;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Writers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
	public class GerenciadorArquivos
	{
		/// <summary>
		/// Copia o conteúdo de uma pasta para outra
		/// </summary>
		/// <param name="origem">Pasta de origem</param>
		/// <param name="destino">Pasta de destino</param>
		public static void CopiarPasta(string origem, string destino)
		{
			CopiarArquivosDePasta(new DirectoryInfo(origem), new DirectoryInfo(destino));
		}

		/// <summary>
		/// Copia o conteúdo de uma pasta para outra
		/// </summary>
		/// <param name="origem">Pasta de origem</param>
		/// <param name="destino">Pasta de destino</param>
		private static void CopiarArquivosDePasta(DirectoryInfo origem, DirectoryInfo destino)
		{
			// Subfolders are copied before the files of the current folder. CopyTo is called
			// without overwrite, so a file that already exists at the destination raises an
			// IOException and stops the copy.
			foreach (DirectoryInfo diretorio in origem.GetDirectories())
				CopiarArquivosDePasta(diretorio, destino.CreateSubdirectory(diretorio.Name));
			foreach (FileInfo arquivo in origem.GetFiles())
				arquivo.CopyTo(Path.Combine(destino.FullName, arquivo.Name));
		}

		/// <summary>
		/// Copia um arquivo de um caminho para outro
		/// </summary>
		/// <param name="arquivoOrigem">Arquivo de origem</param>
		/// <param name="arquivoDestino">Arquivo de destino</param>
		/// <param name="exibeMsgErro">Indica se deve mostrar uma mensagem de erro em caso de  arquivo de destino for protegido contra gravações.</param>
		/// <returns></returns>
		public static bool CopiarArquivo(string arquivoOrigem, string arquivoDestino, bool exibeMsgErro = true)
		{
			// Paths are compared as given and without regard to case. Equal paths return true
			// without touching the file.
			if (arquivoOrigem.ToUpper() == arquivoDestino.ToUpper()) return true;

			// The destination is removed first because File.Copy without overwrite fails on an
			// existing file. If it cannot be removed, nothing is copied.
			if (!DeletarArquivo(arquivoDestino)) return false;

			try
			{
				File.Copy(arquivoOrigem, arquivoDestino);
			}
			catch (Exception e)
			{
				// The alert depends on the exception text containing "NEGAD", so it depends on the
				// language of the system messages. Every other failure just returns false.
				if (e.Message.ToUpper().Contains("NEGAD") && exibeMsgErro)
					MensagemAlerta.Exibe(e.Message, CorFundo.VERMELHO);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Deleta um arquivo, caso ele exista
		/// </summary>
		/// <param name="arquivo"></param>
		public static bool DeletarArquivo(string arquivo)
		{
			// A missing file counts as success.
			if (File.Exists(arquivo))
			{
				try
				{
					File.Delete(arquivo);
				}
				catch (Exception)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Retorna apenas o nome do arquivo sem o diretório 
		/// </summary>
		/// <param name="caminhoCompleto">Arquivo com o diretório completo</param>
		/// <returns>Nome do arquivo sem o diretório exemplo: "arquivo.txt"</returns>
		public static string ObterNomeDoArquivo(string caminhoCompleto)
		{
			string nomeArquivo = caminhoCompleto;

			// Only the backslash is treated as a separator, and the result is uppercased:
			// "C:\Dados\nota.xml" gives "NOTA.XML". A null path throws at ToUpper.
			if (!string.IsNullOrEmpty(caminhoCompleto) && caminhoCompleto.Contains(@"\"))
				nomeArquivo = caminhoCompleto.Split('\\').Last();

			return nomeArquivo.ToUpper();
		}

		/// <summary>
		/// Retorna apenas a extensão do arquivo 
		/// </summary>
		/// <param name="caminhoCompleto">Arquivo com o diretório completo</param>
		/// <returns>Extensão do arquivo, exemplo: "txt"</returns>
		public static string ObterExtensaoDoArquivo(string caminhoCompleto)
		{
			string nomeArquivo = caminhoCompleto;

			// This takes the text after the last dot: "C:\a\rel.final.txt" gives "TXT". Input
			// without a dot is returned whole, uppercased.
			if (!string.IsNullOrEmpty(caminhoCompleto) && caminhoCompleto.Contains("."))
				nomeArquivo = caminhoCompleto.Split('.').Last();

			return nomeArquivo.ToUpper();
		}

		/// <summary>
		/// Move um arquivo de um caminho para outro
		/// </summary>
		/// <param name="arquivoOrigem">Arquivo de origem</param>
		/// <param name="arquivoDestino">Arquivo de destino</param>
		public static bool MoverArquivo(string arquivoOrigem, string arquivoDestino)
		{
			if (arquivoOrigem.ToUpper() == arquivoDestino.ToUpper()) return true;

			if (!DeletarArquivo(arquivoDestino)) return false;

			try
			{
				File.Move(arquivoOrigem, arquivoDestino);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Grava um texto em um arquivo Txt
		/// </summary>
		/// <param name="conteudo">Texto para ser salvo</param>
		/// <param name="arquivo">Caminho do arquivo a ser gravado</param>
		/// <returns></returns>
		public static bool GravarArquivoTxt(string conteudo, string arquivo)
		{
			try
			{
				// A StreamWriter built from only a path replaces any existing file and writes
				// UTF-8. Any failure is reported as false.
				StreamWriter sw = new StreamWriter(arquivo);
				sw.Write(conteudo);
				sw.Close();
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Cria um arquivo zip sem senha
		/// </summary>
		/// <param name="arquivos"></param>
		/// <param name="arquivoZip2Destino"></param>
		public static void CriarArquivoZipSemSenha(List<string> arquivos, string arquivoZip2Destino)
		{
			// Entries use only the file name, without folders. Paths that do not exist are
			// skipped.
			using (var fileStream = File.Create(arquivoZip2Destino))
			using (var writer = WriterFactory.Open(fileStream, ArchiveType.Zip, CompressionType.Deflate))
				foreach (string arq in arquivos)
					if (File.Exists(arq))
					{
						string arquivoNome = Path.GetFileName(arq);
						writer.Write(arquivoNome, arq);
					}
		}

		/// <summary>
		/// Cria um arquivo .zip de uma lista de arquivos ou diretórios com senha
		/// </summary>
		/// <param name="listaCompactar">List com o caminho dos arquivos ou pastas para compactar</param>
		/// <param name="arquivoZipDestino">Arquivo .zip de destino</param>
		/// <param name="pswZip">Senha do arquivo .zip</param>
		public static void CriarArquivoZipComSenha(List<string> listaCompactar, string arquivoZipDestino, string pswZip)
		{
			using (ZipFile zip = new ZipFile())
			{
				// The password is set before the entries are added because DotNetZip applies it to
				// entries added after it is set.
				zip.Password = pswZip;

				foreach (string caminho in listaCompactar)
				{
					// Files go to the archive root and folders go under their own name. An item
					// that cannot be added is skipped, and a failed Save is passed on to the
					// caller.
					if (File.Exists(caminho))
					{
						try
						{
							//Caso seja o caminho de um Arquivo
							zip.AddFile(caminho, "");
						}
						catch (Exception)
						{
							continue;
						}
					}
					else if (Directory.Exists(caminho))
					{
						try
						{
							//Caso seja o caminho de uma Pasta
							zip.AddDirectory(caminho, new DirectoryInfo(caminho).Name);
						}
						catch (Exception)
						{
							continue;
						}
					}
				}

				zip.Save(arquivoZipDestino);
			}
		}

		/// <summary>
		/// Descompacta um Arquivo Zip com Senha
		/// </summary>
		/// <param name="ArquivoZipOrigem">Arquivo Zip Origem</param>
		/// <param name="pastaDestino">Caminho Destino do Arquivo Descompactado</param>
		/// <param name="pswZip">Senha</param>
		public static void DescompactarArquivoZipComSenha(string ArquivoZipOrigem, string pastaDestino, string pswZip)
		{
			if (File.Exists(ArquivoZipOrigem))
			{
				using (ZipFile zip = new ZipFile(ArquivoZipOrigem))
				{
					// An empty password is left unset, so unencrypted archives open normally.
					if (!string.IsNullOrEmpty(pswZip))
						zip.Password = pswZip;

					if (Directory.Exists(pastaDestino))
					{
						// Entries whose path would leave the destination folder are skipped.
						// An exception stops the loop and is passed on to the caller, so entries
						// extracted before it stay on disk.
						foreach (ZipEntry entrada in zip)
							if (CaminhoDentroDaPasta(pastaDestino, entrada.FileName))
								entrada.Extract(pastaDestino, ExtractExistingFileAction.OverwriteSilently);
					}
					else
						throw new DirectoryNotFoundException("A Pasta destino " + pastaDestino + " não foi localizado");
				}
			}
			else
				throw new FileNotFoundException("O Arquivo Zip não foi localizado");
		}

		/// <summary>
		/// Descompacta um arquivo .Rar ou .Zip
		/// </summary>
		/// <param name="arquivoRar"></param>
		/// <param name="diretorio"></param>
		public static void DescompactarArquivoRarZip(string arquivoRar, string diretorio)
		{
			// descompacta todo arquivo .RAR para diretorio especificado
			try
			{
				// Path.Combine returns arquivoRar unchanged when it is already absolute; otherwise
				// it is looked up inside diretorio. ArchiveFactory detects the format, so zip
				// files are accepted as well.
				string arquivo = Path.Combine(diretorio, arquivoRar);
				IArchive rarArchive = ArchiveFactory.Open(arquivo);

				foreach (IArchiveEntry entry in rarArchive.Entries)
					if (CaminhoDentroDaPasta(diretorio, entry.Key))
						entry.WriteToDirectory(diretorio, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
			}
			catch (Exception e)
			{
				ExcecaoValrazo.mostrarMensagem("Falha ao DESCOMPACTAR o arquivo \n" + arquivoRar + " na Pasta\n" + diretorio + "\n", null, e, false);
			}
		}

		/// <summary>
		/// Verifica se o caminho de uma entrada compactada permanece dentro da pasta informada
		/// </summary>
		private static bool CaminhoDentroDaPasta(string pasta, string nomeEntrada)
		{
			// The trailing separator stops "C:\dest" from matching "C:\dest2\x". With base
			// "C:\dest\", the entry "..\x.txt" resolves to "C:\x.txt" and is rejected. A null
			// entry name resolves to the folder itself and is accepted.
			string baseCompleta = Path.GetFullPath(pasta);
			if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
				baseCompleta += Path.DirectorySeparatorChar;

			string destino = Path.GetFullPath(Path.Combine(baseCompleta, nomeEntrada ?? string.Empty));
			return destino.StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
		}
	}
}
