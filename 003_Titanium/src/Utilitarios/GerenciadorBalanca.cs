using System;
using System.IO.Ports;
using Titanium.Controles;

namespace Titanium.Utilitarios {
    public class GerenciadorBalanca {
        #region GESTÃO BALANÇA

        /// <summary>
        /// Makes up to three attempts. Each one reopens the port and listens for about 6 seconds.
        /// After three failures it returns whatever text was last extracted, which may be empty or
        /// not numeric.
        /// </summary>
        public static string LerPesoBalanca(string modeloBalanca, string portaSerial, int baudRate, Parity paridade, int dataBits, StopBits stopBit) {
            string pesoBalanca = "";
            SerialPort serialPort = null;

            // Fazer 3 tentativas de leitura
            for (short tentativas = 3; tentativas > 0; tentativas--) {
                // The port from the previous attempt is released first so the same port name can
                // be opened again.
                if (serialPort != null && serialPort.IsOpen) {
                    serialPort.Close();
                }
                if (serialPort != null) {
                    serialPort.Dispose();
                }

                try {
                    serialPort = new SerialPort(portaSerial, baudRate, paridade, dataBits, stopBit);
                    serialPort.Open();

                    // Quando for balanca Toledo 8217 é necessário enviar 0x05
                    if (modeloBalanca == "TOLEDO 8217") {
                        serialPort.Write("♣");
                    }

                    // Armazenar tudo que chega na porta serial para interpretar depois
                    string portaSerialCapturada = "";

                    DateTime tempo = DateTime.Now;
                    int intervaloEmSegundos = 0;
                    while (intervaloEmSegundos < 6) {
                        // Ler dados disponiveis na porta serial
                        while (serialPort.BytesToRead > 0) {
                            // Converter o byte que chegou em hexadecimal, para inserir o caracter do ASCII correspondente na variavel.
                            string numeroEmHex = string.Format("{0:X2} ", serialPort.ReadByte());
                            // Each byte becomes the character with the same code, e.g. 0x41 gives
                            // "A". Going through hex and back doesn't change the value.
                            portaSerialCapturada = portaSerialCapturada + System.Convert.ToChar(System.Convert.ToUInt32(numeroEmHex.Substring(0, 2), 16));
                        }

                        if (string.IsNullOrEmpty(portaSerialCapturada)) {
                            try {
                                // When nothing has arrived yet, ReadExisting is polled up to 50000
                                // times with no pause before parsing.
                                for (int tentativasAlternativas = 0; tentativasAlternativas < 50000; tentativasAlternativas++) {
                                    portaSerialCapturada += serialPort.ReadExisting();
                                    if (!string.IsNullOrEmpty(portaSerialCapturada)) {
                                        break;
                                    }
                                }
                            } catch (Exception) {
                                throw;
                            }
                            if (!string.IsNullOrEmpty(portaSerialCapturada)) {
                                MensagemAlerta.Exibe("Peso Lido" + portaSerialCapturada, CorFundo.AZUL, 0);
                            }
                        }

                        if (modeloBalanca == "RODOWT3000I") {
                            // O peso sempre estará apos ST,GS, nesse formato de leitura - “ST,GS,  0.060”, valores sempre serão de 8 caracteres 
                            if (portaSerialCapturada.Contains("ST,GS,")) {
                                var posicaoPeso = portaSerialCapturada.LastIndexOf("ST,GS,");
                                // Skips the 6-character marker plus one character and takes 8
                                // characters. With fewer remaining characters it keeps listening
                                // for the rest of the data.
                                if (portaSerialCapturada.Length >= posicaoPeso + 15) {
                                    pesoBalanca = portaSerialCapturada.Substring(posicaoPeso + 7, 8);
                                }
                            }
                        } else if (modeloBalanca == "TOLEDO 8217") {

                            // Montar o peso que chegou na Porta Serial -> leitura deve ser INICIADA assim que a báança envia dados e finalizada em ENCERRA
                            if (portaSerialCapturada.StartsWith("☻ ")) {
                                // Pegar o peso que está em dois blocos nas posições 2,2 + 5,3
                                pesoBalanca = portaSerialCapturada.Substring(2, 2) + portaSerialCapturada.Substring(5, 3);
                            }
                            // Deve ser processado assim que o dado é obtido na porta serial
                            if (portaSerialCapturada.StartsWith("☻") && portaSerialCapturada.EndsWith("♥")) {
                                pesoBalanca = portaSerialCapturada.Substring(1, 5);
                            }

                            if (portaSerialCapturada.StartsWith("☻") && pesoBalanca.Length >= 2) {
                                pesoBalanca = portaSerialCapturada.Substring(1, pesoBalanca.Length - 2);
                            }
                        }


                        // retornar o peso somente se o obtido for um número válido.
                        int pesoConvertido = 0;
                        // Only integer text ends the read. Anything else keeps listening until the
                        // window closes.
                        if (int.TryParse(pesoBalanca, out pesoConvertido)) {
                            serialPort.Close();
                            serialPort.Dispose();
                            return pesoBalanca;
                        }

                        // This is the seconds component of the elapsed span, which stays below 6
                        // for the first 6 seconds.
                        intervaloEmSegundos = (DateTime.Now - tempo).Seconds;
                    }
                } catch (Exception ex) {
                    // Errors are shown only on the last attempt; earlier ones just retry.
                    if (tentativas == 1) {
                        Controles.MensagemAlerta.Exibe("Falha ao Conectar a Balança na porta " + portaSerial + "\nErro:" + ex.Message, CorFundo.CINZA, 0);
                    }
                }
                if (serialPort != null) {
                    serialPort.Close();
                    serialPort.Dispose();
                }
            }
            return pesoBalanca;
        }

        #endregion
    }
}
