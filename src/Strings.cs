namespace PelraVio.SeoFast
{
    internal static class Strings
    {
        public static readonly string[] Codes = { "ar", "en" };
        public static readonly string[] Names = { "العربية", "English" };
        public static readonly string[] Regions = { "MENA", "Global" };

        public static readonly string[][] Texts =
        {
            new string[]
            {
                "تصدّر نتائج البحث بسرعة، بأدوات SEO ذكية في مكان واحد.",
                "بحث الكلمات المفتاحية وتتبع الترتيب",
                "تدقيق المواقع مع حلول واضحة",
                "تحليل الروابط الخلفية والمنافسين",
                "مرحبًا بعودتك",
                "أدخل مفتاح الترخيص لتفعيل SEO FAST والمتابعة.",
                "مفتاح الترخيص",
                "تسجيل الدخول",
                "جارٍ التحقق…",
                "يرجى إدخال مفتاح الترخيص.",
                "مفتاح الترخيص هذا غير صالح.",
                "تم تفعيل ترخيصك بنجاح.",
                "",
                "© PELRAVIO. جميع الحقوق محفوظة.",
                "اتصال آمن ومشفّر",
                "",
                "تم التفعيل",
                "يمكنك الآن استخدام جميع أدوات SEO FAST.",
                "العودة إلى تسجيل الدخول",
                "ليس لديك مفتاح؟ احصل عليه من فريق PELRAVIO.",
            },
            new string[]
            {
                "Rank higher, faster: smart SEO tools in one place.",
                "Keyword research and rank tracking",
                "Site audits with clear fixes",
                "Backlink and competitor insights",
                "Welcome back",
                "Enter your licence key to activate SEO FAST and continue.",
                "LICENCE KEY",
                "Sign in",
                "Verifying…",
                "Please enter your licence key.",
                "This licence key is not valid.",
                "Your licence is now active.",
                "",
                "© PELRAVIO. All rights reserved.",
                "Secure, encrypted connection",
                "",
                "Activated",
                "You can now use every SEO FAST tool.",
                "Back to login",
                "No key yet? Get one from the PELRAVIO team.",
            },
        };
    }
}
