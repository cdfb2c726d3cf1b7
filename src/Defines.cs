/*
 * Holds the library's shared numeric constants as public compile-time constants on one class. They
 * cover timeouts and buffer sizes, transaction status codes, response and return codes, and the
 * byte and bit-flag values carried in transaction fields. Nothing here runs; callers compare
 * fields against these values or combine the flag groups with bitwise OR. Groups whose members are
 * each a single distinct bit can be combined and tested with AND, while groups holding values such
 * as 3 are plain enumerations and must be compared for equality. Because they are const, the
 * values are copied into calling assemblies at compile time, so changing one requires rebuilding
 * every caller.
 */
using System;

namespace ImpProSimDLLNet
{
    public class Defines
    {
     

        public const int MAX_BANK_COUNT = 35;

        /// <summary>
        /// TIMEOUT_CARD_TRANSACTIONS is ten times TIMEOUT_DEFAULT (100000 against 10000), echo
        /// shares the default value, and print and database execution use double the default.
        /// </summary>
        public const int TIMEOUT_DEFAULT = 10000;
        public const int TIMEOUT_CARD_TRANSACTIONS = 100000;
        public const int TIMEOUT_ECHO = 10000;
        public const int TIMEOUT_PRINT_MF = 20000;
        public const int TIMEOUT_DATABASE_EXECUTE = 20000;

        /// <summary>
        /// TRANS_BUFFER is ten times this size (500000 against 50000); both are plain int sizes.
        /// </summary>
        public const int STANDART_BUFFER = 50000;

        public const int TRANS_BUFFER = 500000;

        /// <summary>
        /// TRAN_RESULT_OK and TRAN_STATUS_START are both 0, so a zero on its own does not say which
        /// meaning it has; the field it was read from decides.
        /// </summary>
        public const int TRAN_RESULT_OK = 0;

        public const int TRAN_STATUS_START = 0;

        /// <summary>
        /// Status codes run consecutively from 0x1001 to 0x1007, ending at TRAN_STATUS_FINISH; they
        /// are plain values, not bits, so compare them with equality.
        /// </summary>
        public const int TRAN_STATUS_BANK_SELECTION_NEEDED = 0x1001;
        public const int TRAN_STATUS_INFO_REQUEST = 0x1002;
        public const int TRAN_STATUS_SLIP_INFO_RECEIVED = 0x1003;
        public const int TRAN_STATUS_STEP_INFO_RECEIVED = 0x1004;
        public const int TRAN_STATUS_TRANS_APPROVAL_REQUEST = 0x1005;
        public const int TRAN_STATUS_WAITING_NEXT_MESSAGE = 0x1006;
        public const int TRAN_STATUS_FINISH = 0x1007;

        /// <summary>
        /// The IMP_RESP codes sit at 0x2100–0x2101 and 0x5000–0x5120, and the DLL_RETCODE codes sit
        /// at 0xF000–0xF04C, so the range of a UInt32 code tells which group it belongs to. For
        /// example, 0xF003 is in the DLL group and 0x5112 is in the response group.
        /// </summary>
        public const UInt32 IMP_RESP_INCONSISTENT_DATA = 0x2100;
        public const UInt32 IMP_RESP_TRANSACTION_NOT_FOUND = 0x2101;

         public const UInt32 IMP_RESP_APP_NOT_FOUND = 0x5000;
         public const UInt32 IMP_RESP_CARD_READ_ERR = 0x5001;
         public const UInt32 IMP_RESP_CARD_NOT_SUPPORTED = 0x5002;
         public const UInt32 IMP_RESP_UNKNOWN_TAG = 0x5003;
         public const UInt32 IMP_RESP_INVALID_PASSWORD = 0x5004;
         public const UInt32 IMP_RESP_MF_PARAMETER_ERR = 0x5005;

         public const UInt32 IMP_RESP_RD_FALIED = 0x5100;

         public const UInt32 IMP_RESP_USERCANCEL = 0x5105;
         public const UInt32 IMP_RESP_TIMEOUT = 0x5112;
         public const UInt32 IMP_RESP_APP_NOT_WORK = 0x5113;
         public const UInt32 IMP_RESP_ECR_CMD_NO_RESPONSE = 0x5120;


         /// <summary>
         /// Every DLL_RETCODE value is unique inside the 0xF000 block; a new code needs an unused
         /// value there to stay distinct from the response codes and from its neighbours.
         /// </summary>
         public const UInt32 DLL_RETCODE_PORT_NOT_OPEN = 0xF000;
         public const UInt32 DLL_RETCODE_TIMEOUT = 0xF003;
         public const UInt32 DLL_RETCODE_DATA_SEND_ERR = 0xF004;
         public const UInt32 DLL_RETCODE_LENGHT_ERR = 0xF005;
         public const UInt32 DLL_RETCODE_SESSIONID_ERR = 0xF006;
         public const UInt32 DLL_RETCODE_DATA_RECV_ERR = 0xF007;
         public const UInt32 DLL_RETCODE_RECV_EOT = 0xF009;
         public const UInt32 DLL_RETCODE_LEN_TOO_LONG = 0xF00A;
         public const UInt32 DLL_RETCODE_ERROR_STX = 0xF00C;
         public const UInt32 DLL_RETCODE_ERROR_ETX = 0xF00D;
         public const UInt32 DLL_RETCODE_ERROR_CRC = 0xF00E;
         public const UInt32 DLL_RETCODE_ERROR_MSGTYPE = 0xF00F;
         public const UInt32 DLL_RETCODE_ERROR_ERR = 0xF010;
         public const UInt32 DLL_RETCODE_ERROR_EOT = 0xF012;
         public const UInt32 DLL_RETCODE_ACK_NOT_RECEIVED = 0xF01B;
         public const UInt32 DLL_RETCODE_RECV_ACK = 0xF01D;
         public const UInt32 DLL_RETCODE_RECV_NAK = 0xF01E;
         public const UInt32 DLL_RETCODE_MEMORY_ERROR = 0xF022;
         public const UInt32 DLL_RETCODE_PORT_OPEN_ERROR = 0xF024;
         public const UInt32 DLL_RETCODE_JSON_ERROR = 0xF025;
         public const UInt32 DLL_RETCODE_DECRYPTION_ERR = 0xF028;
         public const UInt32 DLL_RETCODE_INVALID_STRUCT_SIZE = 0xF02A;
         public const UInt32 DLL_RETCODE_INTERFACE_HANDLE_ERROR = 0xF034;
         public const UInt32 DLL_RETCODE_INVALID_INTERFACE_HANDLE = 0xF035;
         public const UInt32 DLL_RETCODE_XML_FILE_ERROR = 0xF036;
         public const UInt32 DLL_RETCODE_INTERFACE_ID_ALREADY_EXIST = 0xF037;
         public const UInt32 DLL_RETCODE_SEND_RETRY_ERROR = 0xF03F;
         public const UInt32 DLL_RETCODE_RECEIVED_INVALID_CHAR = 0xF040;
         public const UInt32 DLL_RETCODE_PORT_NOT_CONNECTED = 0xF041;
         public const UInt32 DLL_RETCODE_ERROR_PROTOCOL = 0xF042;
         public const UInt32 DLL_RETCODE_INVALID_MESSAGE_RECEIVED = 0xF045;
         public const UInt32 DLL_RETCODE_ECR_VERSION_EMPTY = 0xF046;
         public const UInt32 DLL_RETCODE_ECR_BRAND_EMPTY = 0xF047;
         public const UInt32 DLL_RETCODE_ECR_MODEL_EMPTY = 0xF048;
         public const UInt32 DLL_RETCODE_ECR_SERIAL_NUMBER_EMPTY = 0xF049;
         public const UInt32 DLL_RETCODE_ECR_SICIL_NO_EMPTY = 0xF04A;
         public const UInt32 DLL_RETCODE_SLIP_INFO_INDEX_ERROR = 0xF04B;
         public const UInt32 DLL_RETCODE_INVALID_POINT_USAGE_SENARIO = 0xF04C;

         /// <summary>
         /// The database states are powers of two from 1 to 32, each a separate bit, so several can
         /// be held in one int and tested with AND. For example, START | APPROVED = 5, and 5 &amp;
         /// APPROVED is non-zero.
         /// </summary>
         public const int TRAN_DB_STATE_START = 1;
         public const int TRAN_DB_STATE_PRINT_MESSAGE_RECEIVED = 2;
         public const int TRAN_DB_STATE_APPROVED = 4;
         public const int TRAN_DB_STATE_DECLINED = 8;
         public const int TRAN_DB_STATE_FINISHED_ABNORMAL = 16;
         public const int TRAN_DB_STATE_VOID = 32;


         /// <summary>
         /// Point scenario values 0 to 5 are plain enumerations. They overlap numerically with the
         /// point request types below (4 and 5), so a byte has meaning only together with the field
         /// it came from.
         /// </summary>
         public const byte POINT_SENARIO_WITHOUT_POINT = 0;
         public const byte POINT_SENARIO_POINT_FROM_ECR_WITHOUT_QUERY = 1;
         public const byte POINT_SENARIO_POINT_FROM_ECR_WITH_QUERY  = 2;
         public const byte POINT_SENARIO_POINT_FROM_PLAYER = 3;
         public const byte POINT_SENARIO_POINT_FROM_POS = 4;

         public const byte POINT_SENARIO_POINT_FROM_ECR  = 5;

         /// <summary>
         /// Request types start at 4; FREE uses 255, the largest value a byte can hold.
         /// </summary>
         public const byte POINT_REQUEST_TYPE_0_TO_AVALIABLE = 4;
         public const byte POINT_REQUEST_TYPE_0_OR_AVALIABLE = 5;
         public const byte POINT_REQUEST_TYPE_MINIMUM_TO_AVALIABLE = 6;
         public const byte POINT_REQUEST_TYPE_FREE = 255;

         /// <summary>
         /// Transaction type codes are bytes, so every code must stay within 0 to 255. The list is
         /// sparse and its values are compared for equality, not combined.
         /// </summary>
         public const byte IMP_TRX_TYPE_SALE = 1;
         public const byte IMP_TRX_TYPE_INSTALLMENT_SALE = 2;	// Taksitli Satış
         public const byte IMP_TRX_TYPE_LOYALTY_USAGE = 3;	// Puan Kullanımı
         public const byte IMP_TRX_TYPE_FORWARD_SALE = 4;
         public const byte IMP_TRX_TYPE_REFUND = 5;	// İade
         public const byte IMP_TRX_TYPE_VOID = 6;	// İptal
         public const byte IMP_TRX_TYPE_POINT_INQUIRY = 8;	// Puan Sorgulama
         public const byte IMP_TRX_TYPE_GET_APP_INFO = 19;
         public const byte IMP_TRX_TYPE_ESNAFPOS_SALE = 34;
         public const byte IMP_TRX_TYPE_ESNAFPOS_REFUND = 35;
         public const byte IMP_TRX_TYPE_ESNAFPOS_VOID = 36;
         public const byte IMP_TRX_TYPE_BIZKART_PESIN_SALE = 37;
         public const byte IMP_TRX_TYPE_BIZKART_VADELI_SALE = 38;
         public const byte IMP_TRX_TYPE_BIZKART_VOID = 39;
         public const byte IMP_TRX_TYPE_ALIPAY_PEYMENT = 56;
         public const byte IMP_TRX_TYPE_WE_CHAT_PAY_SALE = 57;
         public const byte IMP_TRX_TYPE_KREDI_BASVURU = 58;
         public const byte IMP_TRX_TYPE_KREDI_KULLANIM = 59;
         public const byte IMP_TRX_TYPE_YENI_MUSTERI_EDINIM = 60;
         public const byte IMP_TRX_TYPE_ISTANBUL_KART_SATIS = 64;
         public const byte IMP_TRX_TYPE_ISTANBUL_BAKIYE_SORGU = 65;
         public const byte IMP_TRX_TYPE_PARAMETER_DOWNLOAD = 241;
         public const byte IMP_TRX_TYPE_EOD = 242;
         public const byte IMP_TRX_TYPE_GET_REPORT = 245;
         public const byte IMP_TRX_TYPE_MENU_TRANSACTION = 255;


         /// <summary>
         /// Report sub types are distinct byte values used alongside a transaction type, not bits.
         /// </summary>
         public const byte IMP_TRX_SUB_TYPE_REPORT_SUMARY_REPORT = 0x21;
         public const byte IMP_TRX_SUB_TYPE_REPORT_DETAIL_REPORT = 0x22;

         /// <summary>
         /// Each option flag is a distinct single bit in a UInt32, so options combine by OR. For
         /// example, START_WITHOUT_CARD | SLIP_PRINT_ON_ECR = 0x03, and a flag is present when
         /// (options &amp; flag) != 0.
         /// </summary>
         public const UInt32 TRANS_OPTION_FLAG_START_WITHOUT_CARD = 0x01;
         public const UInt32 TRANS_OPTION_FLAG_SLIP_PRINT_ON_ECR = 0x02;
         public const UInt32 TRANS_OPTION_FLAG_DO_CLESS_SALE = 0x08;
         public const UInt32 TRANS_OPTION_FLAG_ECR_TANSACTION_RESULT_SUPPORTED = 0x40;
         public const UInt32 TRANS_OPTION_FLAG_VOID_WITH_ORIGINAL_TRANS_DATA = 0x80;
         public const UInt32 TRANS_OPTION_FLAG_VOID_WITH_LOOKUP_TUID = 0x100;
         public const UInt32 TRANS_OPTION_FLAG_REFUND_WITH_ORIGINAL_TRANS_DATA = 0x200;
         public const UInt32 TRANS_OPTION_FLAG_STEP_INFO_NEEDED = 0x400;
         public const UInt32 TRANS_OPTION_FLAG_DO_QR_TRANSACTION = 0x800;
         public const UInt32 TRANS_OPTION_FLAG_NO_CARDINFO = 0x1000;

         /// <summary>
         /// Step info codes are grouped by high byte: 0x01 for card-read steps, 0x02 for PIN steps
         /// and 0x03 for going online. The low byte numbers the step within its group, so these are
         /// compared for equality, not tested as bits.
         /// </summary>
         public const UInt16 IMP_STEP_INFO_CLESS_SUCCESS_READ = 0x0101;
         public const UInt16 IMP_STEP_INFO_CHIP_NOT_READ_OR_REMOVE_CARD = 0x0102;
         public const UInt16 IMP_STEP_INFO_MAGSTRIPE_READ = 0x0103;
         public const UInt16 IMP_STEP_INFO_CARD_MUST_BE_REMOVED = 0x0104;
         public const UInt16 IMP_STEP_INFO_CARD_REMOVED = 0x0105;
         public const UInt16 IMP_STEP_INFO_CARD_IN_CHIP_READER = 0x0106;
         public const UInt16 IMP_STEP_INFO_CLESS_READ_ERROR = 0x0107;
         public const UInt16 IMP_STEP_INFO_REMOVE_CARD_FOR_FALLBACK = 0x0108;
         public const UInt16 IMP_STEP_INFO_WAITING_CARD_READ = 0x0109;
         public const UInt16 IMP_STEP_INFO_PIN_IS_REQUESTED = 0x0201;
         public const UInt16 IMP_STEP_INFO_PIN_IS_WRONG = 0x0202;
         public const UInt16 IMP_STEP_INFO_PIN_IS_BYPASSED = 0x0203;
         public const UInt16 IMP_STEP_INFO_PIN_IS_SUCCESS = 0x0204;
         public const UInt16 IMP_STEP_INFO_PIN_IS_BLOCKED = 0x0205;
         public const UInt16 IMP_STEP_INFO_PIN_RETRY = 0x0206;
         public const UInt16 IMP_STEP_INFO_PIN_LAST_RETRY = 0x0207;
         public const UInt16 IMP_STEP_INFO_PIN_END = 0x0208;
         public const UInt16 IMP_STEP_INFO_TRANS_GO_ONLINE = 0x0301;

         /// <summary>
         /// This value is 0x8000, the same number as other UInt16 constants in this class, so it
         /// has meaning only against the ECR transaction flags field.
         /// </summary>
         public const UInt16 IMP_ECR_TRANS_FLAGS_TRANSACTION_ACCEPTED = 0x8000;

         /// <summary>
         /// Ticket types run consecutively from 0x01 to 0x0E. Since 0x03 equals 0x01 | 0x02, they
         /// are enumerations to compare for equality, not bits.
         /// </summary>
         public const Byte IMP_SLIP_TICKET_TYPE_CARDHOLDER_COPY = 0x01;
         public const Byte IMP_SLIP_TICKET_TYPE_MERCHANT_COPY = 0x02;
         public const Byte IMP_SLIP_TICKET_TYPE_EOD_REPORT = 0x03;
         public const Byte IMP_SLIP_TICKET_TYPE_DETAILED_REPORT = 0x04;
         public const Byte IMP_SLIP_TICKET_TYPE_ISSUER_REPORT = 0x05;
         public const Byte IMP_SLIP_TICKET_TYPE_BARTER_REPORT = 0x06;
         public const Byte IMP_SLIP_TICKET_TYPE_PRE_PAID_REPORT = 0x07;
         public const Byte IMP_SLIP_TICKET_TYPE_LOUNGE_REPORT = 0x08;
         public const Byte IMP_SLIP_TICKET_TYPE_UTILITY_REPORT = 0x09;
         public const Byte IMP_SLIP_TICKET_TYPE_KEK_REPORT = 0x0A;
         public const Byte IMP_SLIP_TICKET_TYPE_PARAM_LOAD_REPORT = 0x0B;
         public const Byte ING_SLIP_TICKET_TYPE_TALIMAT_TOPLAMA = 0x0C;
         public const Byte ING_SLIP_TICKET_TYPE_BONUBON_REPORT = 0x0D;
         public const Byte ING_SLIP_TICKET_TYPE_TALIMATLI_ISLEM_REPORT = 0x0E;

         /// <summary>
         /// Line formats 0 to 2 are one choice per line, compared for equality.
         /// </summary>
         public const Byte IMP_SLIP_LINE_FORMAT_MEDIUM = 0x00;
         public const Byte IMP_SLIP_LINE_FORMAT_SMALL = 0x01;
         public const Byte IMP_SLIP_LINE_FORMAT_HUGE = 0x02;

         /// <summary>
         /// Slip properties are single bits in one byte, so a line can carry several at once; for
         /// example, BOLD | LAST_LINE = 0x05.
         /// </summary>
         public const Byte IMP_SLIP_PROPERTY_BOLD = 0x01;
         public const Byte IMP_SLIP_PROPERTY_LINE_FEED = 0x02;
         public const Byte IMP_SLIP_PROPERTY_LAST_LINE = 0x04;
         public const Byte IMP_SLIP_PROPERTY_LOGO = 0x08;
         public const Byte IMP_SLIP_PROPERTY_IN_HEADER = 0x20;

         /// <summary>
         /// NOT_FINISHED is 0, so a zeroed result byte reads as not finished.
         /// </summary>
         public const Byte IMP_TRANSACTION_RESULT_NOT_FINISHED = 0x00;
         public const Byte IMP_TRANSACTION_RESULT_APPROVED = 0x01;
         public const Byte IMP_TRANSACTION_RESULT_DECLINED = 0x02;

         /// <summary>
         /// These four values use the high bits 0x1000 to 0x8000, and the eight flags below use
         /// 0x0001 to 0x0080. The two groups share no bits, so all twelve fit in one UInt16 without
         /// collision.
         /// </summary>
         public const UInt16 IMP_BANK_APP_INFO_OS_CONFIGURATION_IS_WRONG = 0x8000;
         public const UInt16 IMP_BANK_APP_INFO_VALIDATOR_PARAM_NEEDED = 0x4000;
         public const UInt16 IMP_BANK_APP_INFO_MAX_TRANS_LIMIT = 0x2000;
         public const UInt16 IMP_BANK_APP_INFO_LOW_STORAGE = 0x1000;

         public const UInt16 IMP_BANK_APP_INFO_FLAG_SETUP_NEEDED = 0x0001;
         public const UInt16 IMP_BANK_APP_INFO_FLAG_PARAMETER_NEEDED = 0x0002;
         public const UInt16 IMP_BANK_APP_INFO_FLAG_SETTLEMENT_NEEDED = 0x0004;
         public const UInt16 IMP_BANK_APP_INFO_FLAG_TERMINAL_CLOSED = 0x0008;
         public const UInt16 IMP_BANK_APP_INFO_FLAG_WRONG_ECR_PROTOCOL = 0x0010;
         public const UInt16 IMP_BANK_APP_INFO_FLAG_PENDING_EOD = 0x0020;
         public const UInt16 IMP_BANK_APP_INFO_FLAG_KEK_NEEDED = 0x0040;
         public const UInt16 IMP_BANK_APP_INFO_FLAG_OWNERSHIP_IS_WRONG = 0x0080;

         /// <summary>
         /// These sixteen flags use every bit of a UInt16, from 0x8000 down to 0x0001, so this
         /// field width has no spare bit for another flag.
         /// </summary>
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_DEBIT_CARD = 0x8000;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_INTERNATIONAL_CARD = 0x4000;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_CARD_IN_CHIP_READER = 0x2000;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_VALIDATOR_AKTARMA_ISLEM = 0x1000;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_VALIDATOR_NO_CONNECTTION_FOR_SETTLEMENT = 0x0800;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_FALLBACK_TO_MAGSTIPE = 0x0400;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_SALE_WITHOUT_CAMPAIGN = 0x0200;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_ONUS_CARD = 0x0100;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_APPROVED_OFFLINE = 0x0080;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_APPROVED = 0x0040;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_TRANSACTION_VOIDED = 0x0020;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_PIN_USED = 0x0010;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_SIGNATURE_REQUIRED = 0x0008;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_NOT_PRINT_CARD_HOLDER_COPY = 0x0004;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_NOT_PRINT_MERCHANT_COPY = 0x0002;
         public const UInt16 IMP_APP_TRANS_INFO_FLAG_AMOUNT_FROM_ECR = 0x0001;

         /// <summary>
         /// Card types are enumerated values: MAN is 0x03, which equals SMC | MAG numerically, so
         /// compare with equality rather than AND.
         /// </summary>
         public const byte IMP_CARD_TYPE_NONE = 0x00;
         public const byte IMP_CARD_TYPE_SMC = 0x01;
         public const byte IMP_CARD_TYPE_MAG = 0x02;
         public const byte IMP_CARD_TYPE_MAN = 0x03;
         public const byte IMP_CARD_TYPE_CLESS = 0x04;
         public const byte IMP_CARD_TYPE_QR = 0x08;

         /// <summary>
         /// Support types above zero are single bits and can be combined, for example CHIP | CLESS
         /// = 0x09. ALL is 0, so testing it with AND always gives zero; it must be compared
         /// directly.
         /// </summary>
         public const byte IMP_CARD_SUPPORT_TYPE_ALL = 0x00;
         public const byte IMP_CARD_SUPPORT_TYPE_CHIP = 0x01;
         public const byte IMP_CARD_SUPPORT_TYPE_SWIPE = 0x02;
         public const byte IMP_CARD_SUPPORT_TYPE_MANUAL = 0x04;
         public const byte IMP_CARD_SUPPORT_TYPE_CLESS = 0x08;
         public const byte IMP_CARD_SUPPORT_TYPE_QR_POS_PRESENT = 0x10;

         /// <summary>
         /// Input types 1 to 5 are enumerated values, one per input request.
         /// </summary>
         public const byte IMP_IFP_INPUT_TYPE_NUMERIC = 0x01;
         public const byte IMP_IFP_INPUT_TYPE_ALPHA_NUMERIC = 0x02;
         public const byte IMP_IFP_INPUT_TYPE_AMOUNT = 0x03;
         public const byte IMP_IFP_INPUT_TYPE_PHONE = 0x04;
         public const byte IMP_IFP_INPUT_TYPE_MENU = 0x05;
         /// <summary>
         /// INPUT_FROM_POS_MAX_ITEM is a count (10), not an input type, although it sits with them.
         /// </summary>
         public const byte INPUT_FROM_POS_MAX_ITEM = 10;

         /// <summary>
         /// The nine payment types are single bits from 0x001 to 0x100 in a uint, so a set of types
         /// combines by OR; for example, BANK_CARD | QR_FAST = 0x41.
         /// </summary>
         public const uint IDL_PAYMENT_TYPE_BANK_CARD = 0x00000001;
         public const uint IDL_PAYMENT_TYPE_YEMEK_CEKI = 0x00000002;
         public const uint IDL_PAYMENT_TYPE_EPARA = 0x00000004;
         public const uint IDL_PAYMENT_TYPE_COMBINED = 0x00000008;
         public const uint IDL_PAYMENT_TYPE_HEDIYE_CEKI = 0x00000010;
         public const uint IDL_PAYMENT_TYPE_QR_BANK = 0x00000020;
         public const uint IDL_PAYMENT_TYPE_QR_FAST = 0x00000040;
         public const uint IDL_PAYMENT_TYPE_QR_MOBILE = 0x00000080;
         public const uint IDL_PAYMENT_TYPE_QR_OTHER = 0x00000100;


    }
}
